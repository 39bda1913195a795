using UnityEngine;

public class EngineerAnim : MonoBehaviour
{
    public void Start()
    {
    }

    public void Update()
    {
        // Z, Q and S held together play idle, or walk while D is held too; each may go down in
        // its own frame.
        if ((Input.GetKey(KeyCode.Z) && Input.GetKey(KeyCode.Q)) && Input.GetKey(KeyCode.S))
        {
            if (Input.GetKey(KeyCode.D))
                this.animation.Play("walk", PlayMode.StopAll);
            else
                this.animation.Play("idle", PlayMode.StopAll);
        }
    }
}
