using UnityEngine;
using System.Collections;

public class ColorSaturationChanger : MonoBehaviour {

	IEnumerator Start () {
    // Loads lvl2 five seconds after this object starts.
    yield return new WaitForSeconds(5);
    Application.LoadLevel("lvl2");
	

	}
	
	void Update () {
		//death fade
		
		 ColorCorrectionCurves colorFade = (ColorCorrectionCurves)GetComponent (typeof (ColorCorrectionCurves));
		
		  // Time.time counts from game start, so saturation hits 0 five seconds in.
		  colorFade.saturation = 5-Time.time;
	 
		
		
				
		
	}
}
