/*
 * Plays a one-time scare when the player enters this trigger. OnTriggerEnter runs as a coroutine,
 * picks one of three effects at random and times it with waits. For two of the effects it raises a
 * flag that Update reads every frame to randomise the camera's field of view, blur, vignetting and
 * overlay. It resets those values when the wait ends.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Level3ScareTrigger : MonoBehaviour
{
	public GameObject tBackCol;
	
	public bool canInteract = true;
	
	public bool doEffect1 = false;
	public bool doEffect2 = false;
	public bool doEffect3 = false;


	public IEnumerator OnTriggerEnter (Collider col)
	{
		// Only a collider whose object is named "AdvancedPlayer" counts.
		if(col.name == "AdvancedPlayer")
		{
		
		if(canInteract == true)
		{
			// Cleared at once, so entering again while a scare runs starts no other.
			canInteract = false;
			GameObject.Find("WaterFountain").audio.Stop();
			// tBackCol is switched on here, and nothing in this class switches it off.
			tBackCol.SetActive(true);
			// The integer range excludes 4, so the result is 1, 2 or 3.
			int myRndNum = Random.Range(1,4);
			
			//VISUAL EFFECTS
			GameObject myCam = GameObject.Find("FPSCamera");
			Blur myBlurScript = (Blur)myCam.GetComponent(typeof(Blur));
			Vignetting myDistortionScript = (Vignetting)myCam.GetComponent(typeof(Vignetting));
			ScreenOverlay myOverlayScript = (ScreenOverlay)myCam.GetComponent(typeof(ScreenOverlay));
			Camera myZoomEffect = (Camera)myCam.GetComponent(typeof(Camera));
			
			
			//STRESS 1
			if(myRndNum == 1)
			{
			light.active = false;
			GameObject.Find("LightExplodeSound").audio.Play();
			yield return new WaitForSeconds(2);
			canInteract = false;
			}
			
			//STRESS 2
			if(myRndNum == 2)
			{
			doEffect2 = true;
			GameObject.Find("StressSound1").audio.Play();
			yield return new WaitForSeconds(7);
			doEffect2 = false;
			// After the 7 s effect, the blur values Update randomised are reset to 0 and the field
			// of view to 60.
			myBlurScript.downsample = 0;
			myBlurScript.blurSize = 0;
			myBlurScript.blurIterations = 0;
			myZoomEffect.fieldOfView = 60;
			canInteract = false;
			}
			
			//STRESS 3
			if (myRndNum == 3)
			{
			GameObject.Find("ScreamSound").audio.Play();
			doEffect3 = true;
			yield return new WaitForSeconds(1);
			doEffect3 = false;
			myDistortionScript.intensity = 0;
			myDistortionScript.chromaticAberration = 0;
			myOverlayScript.enabled = false;
			myZoomEffect.fieldOfView = 60;
			canInteract = false;
			}
		}
		}
	}

	public void Update ()
	{
		GameObject myCam = GameObject.Find("FPSCamera");

		//STRESS 2
		if(doEffect2 == true)
		{
				//FOV
				Camera myCamera = (Camera) myCam.GetComponent(typeof(Camera));
				// Each frame during effect 2, the field of view jumps to somewhere from 60 to 89
				// and the blur settings get random values. The int ranges exclude their top.
				int myFOV = Random.Range(60,90);
				myCamera.fieldOfView = myFOV;
				
				//BLUR
				Blur myBlur = (Blur) myCam.GetComponent(typeof(Blur));
				int myDownsample = Random.Range(0,2);
				int myblursize = Random.Range(0,10);
				int myiterations = Random.Range(0,4);
				myBlur.downsample = myDownsample;
				myBlur.blurSize = myblursize;
				myBlur.blurIterations = myiterations;
		}
		
		//STRESS 3
		if(doEffect3 == true)
		{
			//DISTORTION
			Vignetting myDistortion = (Vignetting) myCam.GetComponent(typeof(Vignetting));
			myDistortion.intensity = 4;
			
			// Each frame during effect 3, new values are drawn: aberration from 300 to 899,
			// overlay intensity from 5 to 14 and field of view from 30 to 69.
			int myAbb = Random.Range(300,900);
			myDistortion.chromaticAberration = myAbb;
			
			//SPLASH
			ScreenOverlay myOverlay = (ScreenOverlay) myCam.GetComponent(typeof(ScreenOverlay));
			myOverlay.enabled = true;
			
			int myRndint = Random.Range(5,15);
			myOverlay.intensity = myRndint;
			
			//ZOOM IN
			
			Camera myCamera = (Camera) myCam.GetComponent(typeof(Camera));
			int myFOV = Random.Range(30,70);
			myCamera.fieldOfView = myFOV;
		}
	}
}
