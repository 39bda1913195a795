/*
 * Logo intro. Start locks the cursor, plays one clip through CamObject's audio source, waits six
 * seconds and loads the next level. Meanwhile Update jitters that camera's chromatic aberration
 * and field of view every frame.
 */
using UnityEngine;
using System.Collections;

public class lvlLogo : MonoBehaviour
{
	public GameObject CamObject;
	public AudioClip audioClipToPlay; //to play some sounds once
    IEnumerator Start()
    {	
		Screen.lockCursor = true;
		Screen.showCursor = false;
		
		CamObject.audio.clip = audioClipToPlay;
		CamObject.audio.Play();
		yield return new WaitForSeconds(6);
		Application.LoadLevel("lvl2");
    }
    
	void Update(){
		//Camera distortion
		Vignetting rgbSplit= (Vignetting)CamObject.GetComponent("Vignetting");
		// The upper bound is exclusive, so values run from 200 to 799.
		int newChromAb = Random.Range (200,800);
		rgbSplit.chromaticAberration = newChromAb;
		Camera oCam= (Camera)CamObject.GetComponent(typeof(Camera));
		int newFOV = Random.Range (30,70);
		oCam.fieldOfView = newFOV;
    }
}
