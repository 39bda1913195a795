using UnityEngine;
using System.Collections;

public class ColorSaturationChanger : MonoBehaviour {
	private float startTime;

	IEnumerator Start () {
    startTime = Time.time;
    // Loads lvl2 five seconds after this object starts.
    yield return new WaitForSeconds(5);
    Application.LoadLevel("lvl2");
	

	}
	
	void Update () {
		//death fade
		
		 ColorCorrectionCurves colorFade = (ColorCorrectionCurves)GetComponent (typeof (ColorCorrectionCurves));
		
		  // Counted from this object's start, so saturation hits 0 five seconds in.
		  colorFade.saturation = 5-(Time.time-startTime);
	 
		
		
				
		
	}
}
