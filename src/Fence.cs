/*
 * Shows a hint that the fence needs power when the player presses the interact key while pointing
 * at it. OnMouseEnter and OnMouseExit toggle mouseActive and switch the outline between white and
 * black. Update starts FadeOutAfterTime, which clears canCallFunction, shows the label for the
 * given number of seconds and then fades it out.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Fence : MonoBehaviour {
	public bool canCallFunction;
	public bool mouseActive;
	public Color color;
	public Font SFont;
	public bool guiShow;
	public Fence() {
		canCallFunction = true;
	}
	
	public virtual void  Start (){
		color=Color.white;
	}
	
	public virtual void  Update (){
		myInputs inputManager=((myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs)));
		if(((((mouseActive&&Input.GetKeyDown(inputManager.GetStringKeyToKeyCode(PlayerPrefs.GetString("InteractKey")))))&&canCallFunction)
		)){
			StartCoroutine(FadeOutAfterTime(1));
			Debug.Log("Clicked on Fence!");
			
		}
	}
	
	public virtual void  OnMouseEnter (){
		renderer.material.SetColor("_OutlineColor",Color.white);
		mouseActive=true;
	}
	
	public virtual void  OnMouseExit (){
		renderer.material.SetColor("_OutlineColor",Color.black);
		mouseActive=false;
	}
	
	public virtual IEnumerator  FadeOutAfterTime ( float time  ){
		canCallFunction=false;
		color.a=1;
		guiShow=true;
		Debug.Log("Début du temps");
		yield return new WaitForSeconds (time);
		Debug.Log("Fin du temps");
		Debug.Log("Fading");
		// 1 down to 0 in steps of 0.02 takes about 50 frames.
		while(color.a>0){
			color.a-=0.02f;
			yield return null;
		}
		Debug.Log("Fading complete!");
		guiShow=false;
		// canCallFunction is left false, so the hint can be shown only once.
		canCallFunction=false;
	}
	
	public virtual void  OnGUI (){
		// The skin settings are reapplied on every OnGUI call, and GUI.color carries the alpha
		// being faded by the coroutine.
		GUI.color=color;
		GUI.skin.font=SFont;
		GUI.skin.label.fontSize=20;
		GUI.skin.label.alignment=TextAnchor.LowerRight;
		if(guiShow)GUI.Label(new Rect(0,Screen.height-50,Screen.width-20,30),"It needs to be powered...");
	}
}
