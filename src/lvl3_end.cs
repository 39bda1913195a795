/*
 * When the object named "AdvancedPlayer2" enters, this switches to the ending camera and hides the
 * listed objects. It plays the ending animation, starts its audio four seconds later, and loads
 * "lvl4" once the clip ends.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class lvl3_end : MonoBehaviour
{
	public GameObject myEndingCam;
	public GameObject fpscam;
	public GameObject[] deactiveObj;

    public IEnumerator OnTriggerEnter (Collider col) 
	{
		if(col.name == "AdvancedPlayer2")
		{
			myEndingCam.SetActive(true);
			
			for(var i = 0; i < deactiveObj.Length; i++)
			{
				deactiveObj[i].SetActive(false);
			}
			
			myEndingCam.animation.Play("Lvl3EndingScene");
			yield return new WaitForSeconds(4);
			myEndingCam.audio.Play();
			yield return new WaitForSeconds(myEndingCam.audio.clip.length);
			Application.LoadLevelAsync("lvl4");
		}
	}
}
