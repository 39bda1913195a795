/*
 * Starts the ending: when an object named AdvancedPlayer enters this trigger, the end camera is
 * activated and the player object deactivated.
 */
using UnityEngine;

public class lvl5_CarInteract : MonoBehaviour
{
    public GameObject endCam;
	
	public void OnTriggerEnter(Collider col)
	{
        if (col.name == "AdvancedPlayer")
        {
            endCam.SetActive(true);
            col.gameObject.SetActive(false);
        }
        
	}
}
