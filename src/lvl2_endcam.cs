/*
 * Runs the level's closing sequence as a Start coroutine and passes a shake effect to Update
 * through the shakescreen flag. The coroutine enables endcol and the scream object, stops its
 * sound and disables its footstep script. It waits 14 seconds, shakes for 6, turns the camera
 * background black, waits 4 more and loads lvl3, 24 seconds in all. Update reads the flag every
 * frame and either randomizes or resets the EndCam effects.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class lvl2_endcam : MonoBehaviour
{
	public GameObject backscream;
	public GameObject endcol;
	public bool shakescreen = false;

	public  virtual IEnumerator Start (){
		endcol.SetActive(true);
		backscream.SetActive(true);
		backscream.audio.Stop();
		var theScript = (AmbianceFootsteps)backscream.GetComponent(typeof(AmbianceFootsteps));
		theScript.enabled = false;
		// WaitForSeconds uses scaled time, so these delays stall while Time.timeScale is 0.
		yield return new WaitForSeconds (14);
		shakescreen = true;
		yield return new WaitForSeconds (6);
		shakescreen = false;
		var myCam = GameObject.Find("EndCam");
		var myZoomEffect = (Camera)myCam.GetComponent(typeof(Camera));
		myZoomEffect.backgroundColor = Color.black;
		
		yield return new WaitForSeconds (4);
		Application.LoadLevel("lvl3");
	}
	public virtual void  Update (){
		if (shakescreen){
			var myCam = GameObject.Find("EndCam");
			var myVignetting = (Vignetting)myCam.GetComponent(typeof(Vignetting));
			myVignetting.intensity = 4;
			// The integer Random.Range excludes its maximum, so aberration is 200 to 999, overlay
			// 5 to 14 and field of view 30 to 69, rerolled every frame.
			var myAberrationRandom = Random.Range(200, 1000);
			myVignetting.chromaticAberration = myAberrationRandom;
			var myScreenOverlay = (ScreenOverlay)myCam.GetComponent(typeof(ScreenOverlay));
			myScreenOverlay.enabled = true;
			var myOverlayRandom = Random.Range(5, 15);
			myScreenOverlay.intensity = myOverlayRandom;
			var myZoomEffect = (Camera)myCam.GetComponent(typeof(Camera));
			var myFieldRandomness = Random.Range(30, 70);
			myZoomEffect.fieldOfView = myFieldRandomness;
		}
		else
		{
			var myCam = GameObject.Find("EndCam");
			var myVignetting = (Vignetting)myCam.GetComponent(typeof(Vignetting));
			myVignetting.intensity = 0;
			myVignetting.chromaticAberration = 0;
			var myScreenOverlay = (ScreenOverlay)myCam.GetComponent(typeof(ScreenOverlay));
			myScreenOverlay.enabled = false;
			var myZoomEffect = (Camera)myCam.GetComponent(typeof(Camera));
			myZoomEffect.fieldOfView = 60;
		}
	}
}
