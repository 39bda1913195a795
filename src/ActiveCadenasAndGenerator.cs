/*
 * Handles both the axe and the padlock in the level, with the isAxe and isCadenas flags choosing
 * the role. Hovering sets mouseActive and the outline colour. Update then checks the interact key,
 * which is read from PlayerPrefs and mapped by the InputManager, to take the axe or try the locked
 * padlock. Once lvlPlayer.axeTaken is set, the left mouse button opens the padlock.
 * FadeOutAfterTime keeps canCallFunction false while OnGUI shows the hint.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ActiveCadenasAndGenerator : MonoBehaviour {
	/// <summary>
	/// Cleared by FadeOutAfterTime while a hint is up, so presses during that time do nothing.
	/// </summary>
	public bool canCallFunction;
	public bool mouseActive;
	public Color color;
	public Font SFont;
	public bool guiShow;
	public bool isCadenas;
	public bool isAxe;
	public AudioClip keySound;
	public bool playanims;
	public ActiveCadenasAndGenerator() {
		canCallFunction = true;
		playanims=true;
	}
	
	public virtual void  Start (){
		color=Color.white;
	}
	
	public virtual void  Update (){
		myInputs inputManager=((myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs)));
		//cadenas
		//key touch
		Level2 lvlPlayer=((Level2)GameObject.Find("lvlPlayer").GetComponent(typeof(Level2)));
		// Axe pickup. StartCoroutine runs FadeOutAfterTime up to its first yield at once, so
		// canCallFunction is already false for the checks below in this same frame.
		if(((((((mouseActive&&Input.GetKeyDown(inputManager.GetStringKeyToKeyCode(PlayerPrefs.GetString("InteractKey")))))&&canCallFunction)&&!lvlPlayer.axeTaken)&&isAxe)
		)){
			lvlPlayer.axeObject.SetActive(false);
			lvlPlayer.axeTaken=true;
			StartCoroutine(FadeOutAfterTime(1));
			Debug.Log("Clicked on Axe!");
			NewObjectiveLvl0 ObjectiveController=((NewObjectiveLvl0)GameObject.Find("ObjectiveNotificator").GetComponent(typeof(NewObjectiveLvl0)));
			ObjectiveController.gText="Break the padlock with your axe";
			ObjectiveController.UpdateObjective();
	
			
		//locked cadenas
		}
		// Padlock tried before the axe is taken: shows the locked hint and counts the try.
		if(((((((((mouseActive&&Input.GetKeyDown(inputManager.GetStringKeyToKeyCode(PlayerPrefs.GetString("InteractKey")))))&&canCallFunction)&&!lvlPlayer.axeTaken)&&isCadenas)
		))))
		{

					
			StartCoroutine(FadeOutAfterTime(1));
			Debug.Log("Clicked on Cadenas but still locked!");

			GameJoltAPIManager myGameJolt = (GameJoltAPIManager) GameObject.Find("_GameJoltAPIManager").GetComponent(typeof(GameJoltAPIManager));
			// The count lives in PlayerPrefs, so it adds up across sessions. The == test fires the
			// trophy only on the tenth try; the eleventh gives 11 and unlocks nothing more.
			PlayerPrefs.SetInt("CadenasClicksCount", PlayerPrefs.GetInt("CadenasClicksCount", 0) + 1);
			PlayerPrefs.Save();
			if(  PlayerPrefs.GetInt("CadenasClicksCount", 0) == 10){
				myGameJolt.UnlockTrophy(36696u);
			}




			
		}
		//cadenas//
		if(((((((((mouseActive&&Input.GetMouseButtonDown(0)))&&canCallFunction)&&lvlPlayer.axeTaken)&&isCadenas)
		)))){
			//Cadenas opening
			
			// Guards the chain and the fence animations so they go once even though this branch runs
			// on every later click; the chain, once inactive, is no longer found by name.
			if(playanims){
				GameObject.Find("chain").SetActive(false);
				GameObject.Find("tallfence1").animation.Play("BarrierLvl2Opening2");
				GameObject.Find("tallfence2").animation.Play("BarrierLvl2Opening1");
				playanims=false;
			}
			// This branch starts no fade and never clears canCallFunction, so the sound and the
			// objective update repeat on every left click over the padlock.
			AudioSource.PlayClipAtPoint(keySound,transform.position);
			
			
			Debug.Log("Clicked on Cadenas and it unlocked!");
			NewObjectiveLvl0 ObjectiveController=((NewObjectiveLvl0)GameObject.Find("ObjectiveNotificator").GetComponent(typeof(NewObjectiveLvl0)));
			ObjectiveController.gText="Escape!";
			ObjectiveController.UpdateObjective();
		}
	}
	
	public virtual void  OnMouseEnter (){
		Debug.Log("Area not clear");
		renderer.material.SetColor("_OutlineColor",Color.white);
		// Update acts only while this is true, which is while the pointer is over this object's
		// collider.
		mouseActive=true;
	}
	
	public virtual void  OnMouseExit (){
		Debug.Log("Area clear");
		renderer.material.SetColor("_OutlineColor",new Color(255,255,255,0));
		mouseActive=false;
	}
	
	/// <summary>
	/// Blocks interaction while the hint shows. Alpha starts at 1 and drops 0.02 per frame, so the
	/// hint fades out over about 50 frames.
	/// </summary>
	public virtual IEnumerator  FadeOutAfterTime ( float time  ){
		canCallFunction=false;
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
		canCallFunction=true;
	}
	
	public virtual void  OnGUI (){
		GUI.color=color;
		GUI.skin.font=SFont;
		GUI.skin.label.fontSize=20;
		GUI.skin.label.alignment=TextAnchor.LowerRight;
		// Both labels use the same rect, 50 px above the bottom and 20 px in from the right edge,
		// so isCadenas or isAxe decides which text shows.
		if(guiShow&&isCadenas)GUI.Label(new Rect(0,Screen.height-50,Screen.width-20,30),"It looks locked...");
		if(guiShow&&isAxe)GUI.Label(new Rect(0,Screen.height-50,Screen.width-20,30),"Picked up an axe");
	}
}
