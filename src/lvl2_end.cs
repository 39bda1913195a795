/*
 * On any collider entering the trigger, this activates the ending camera, plays its audio and
 * deactivates the player.
 */
using UnityEngine;

[System.Serializable]
public class lvl2_end : MonoBehaviour
{
	public GameObject endingcam;
	public GameObject myPlayer;
	public virtual void  OnTriggerEnter ( Collider col  ){
		endingcam.SetActive(true);
		((AudioSource)endingcam.GetComponent(typeof(AudioSource))).Play();
		myPlayer.SetActive(false);
	}
}
