using UnityEngine;

public class EngineerAnim : MonoBehaviour
{
    public EngineerAnim()
    {
    }

    public void Start()
    {
    }

    public void Update()
    {
        // All the keys must go down in the very same frame for either animation to play.
        if ((Input.GetKeyDown(KeyCode.Z) && Input.GetKeyDown(KeyCode.Q)) && Input.GetKeyDown(KeyCode.S))
        {
            if (Input.GetKeyDown(KeyCode.D))
                this.animation.Play("walk", PlayMode.StopAll);
            else
                this.animation.Play("idle", PlayMode.StopAll);
        }
    }
}
