/*
 * Switches the sky as the player passes this trigger. While lvlPlayer is inside, Update uses
 * skyboxTex1 and dims myAmbientLight by 0.001 per frame down to about 0.15. On leaving, it
 * switches to skyboxTex2 and keeps dimming while the intensity is not 0. canChange is cleared on
 * exit, so the switch happens only once.
 */
using UnityEngine;

[System.Serializable]
public class ChangeWeather : MonoBehaviour {
	public Material skyboxTex1;
	public Material skyboxTex2;
	public GameObject myAmbientLight;
	public bool isCrepuscule;
	public bool isNight;
	public bool canChange;
	public ChangeWeather() {
		canChange = true;
	}

	public virtual void  Update (){
		if(isCrepuscule){
			RenderSettings.skybox=skyboxTex1;
			// From an intensity of 1.0, it takes about 850 frames to drop below 0.15.
			if(myAmbientLight.light.intensity>=0.15f)myAmbientLight.light.intensity=myAmbientLight.light.intensity-0.001f;
		}
		if(isNight){
			RenderSettings.skybox=skyboxTex2;
			if(myAmbientLight.light.intensity!=0)myAmbientLight.light.intensity=myAmbientLight.light.intensity-0.001f;
		}
	}
	
	public virtual void  OnTriggerStay ( Collider Col  ){
		if(((Col.name=="lvlPlayer")&&canChange)){
			isCrepuscule=true;
			isNight=false;
		}
	}
	
	public virtual void  OnTriggerExit (  Collider Col   ){
		if(((Col.name=="lvlPlayer")&&canChange)){
			isCrepuscule=false;
			isNight=true;
			canChange=false;
		}
	}
}
