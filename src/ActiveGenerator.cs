/*
 * Powers a generator when the player presses the interact key while pointing at it. The press
 * bumps lvlPlayer.generators_activated, turns on myLight, plays this object's audio and shows a
 * hint. Hover events set mouseActive and the outline. FadeOutAfterTime clears canCallFunction
 * before its first yield and leaves it false when it finishes, so a generator responds to one
 * press.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ActiveGenerator : MonoBehaviour {
	public bool canCallFunction;
	public bool mouseActive;
	public Color color;
	public Font SFont;
	public bool guiShow;
	public GameObject myLight;
	public ActiveGenerator() {
		canCallFunction = true;
	}
	
	public virtual void  Start (){
		color=Color.white;
	}
	
	public virtual void  Update (){
		myInputs inputManager=((myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs)));
		if(((((mouseActive&&Input.GetKeyDown(inputManager.GetStringKeyToKeyCode(PlayerPrefs.GetString("InteractKey")))))&&canCallFunction)
		)){
			Level2 lvlPlayer=((Level2)GameObject.Find("lvlPlayer").GetComponent(typeof(Level2)));
			
			// Each accepted press adds one to the counter on lvlPlayer.
			lvlPlayer.generators_activated++;
			myLight.SetActive(true);
			StartCoroutine(FadeOutAfterTime(1));
			Debug.Log("Clicked on Generator!");
			audio.Play();
		}
	}
	
	public virtual void  OnMouseEnter (){
		renderer.material.SetColor("_OutlineColor",Color.white);
		mouseActive=true;
	}
	
	public virtual void  OnMouseExit (){
		renderer.material.SetColor("_OutlineColor",new Color(255,255,255,0));
		mouseActive=false;
	}
	
	public virtual IEnumerator  FadeOutAfterTime ( float time  ){
		canCallFunction=false;
		// Alpha is 0 to 1 in Unity colours; from 1 in steps of 0.02 the fade takes about 50 frames.
		color.a=1;
		guiShow=true;
		Debug.Log("Début du temps");
		yield return new WaitForSeconds (time);
		Debug.Log("Fin du temps");
		Debug.Log("Fading");
		while(color.a>0){
			color.a-=0.02f;
			yield return null;
		}
		Debug.Log("Fading complete!");
		guiShow=false;
		// canCallFunction stays false after the fade, so the check in Update fails on later
		// presses.
		canCallFunction=false;
	}
	
	public virtual void  OnGUI (){
		GUI.color=color;
		GUI.skin.font=SFont;
		GUI.skin.label.fontSize=20;
		GUI.skin.label.alignment=TextAnchor.LowerRight;
		// GUI.color carries the fading alpha set by the coroutine, so the label fades with it.
		if(guiShow)GUI.Label(new Rect(0,Screen.height-50,Screen.width-20,30),"Generator activated !");
	}
}
