/*
 * Makes an object respond to hover and the interact key. While the cursor is over it, its outline
 * shows, and pressing the key named in PlayerPrefs starts a one-second on-screen message that then
 * fades. canCallFunction blocks new presses until the fade coroutine has finished. OnGUI draws the
 * message near the bottom of the screen while guiShow is set.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using Component = UnityEngine.Component;

[Serializable]
public class carInteract : MonoBehaviour {

	public bool canCallFunction = true;
	
	public bool mouseActive;
	public Color color;
	
	public Font SFont;
	
	public bool guiShow;
	
	public void Start ()
	{
		color = Color.white;
	}
	
	public void Update () 
	{
		// The input manager is looked up by name every frame. If the scene has no object named
		// InputManager with a myInputs component, this line throws a null reference.
		myInputs inputManage = (myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs));
		if (mouseActive)
		{
			if (Input.GetKeyDown(inputManage.GetStringKeyToKeyCode(PlayerPrefs.GetString("InteractKey"))) && canCallFunction){
				StartCoroutine(FadeOutAfterTime(1));
				Debug.Log("Clicked on Jeep!");
				
			}
		}
	}
	
	public void OnMouseEnter () 
	{
		transform.renderer.material.SetColor("_OutlineColor", Color.white);
		
		mouseActive = true;
	}

   public void OnMouseExit () 
	{
		// Alpha 0 hides the outline again.
		transform.renderer.material.SetColor("_OutlineColor", new Color(255,255,255,0));
		
		mouseActive = false;
	}

	public IEnumerator FadeOutAfterTime ( float time  ){

		canCallFunction = false;
		Debug.Log("Début du temps");
	
		color.a = 1;
		guiShow = true;
		yield return new WaitForSeconds(time);
		Debug.Log("Fin du temps");
	
		Debug.Log("Fading");
		// From 1 in steps of 0.02 this takes about 50 frames after the one-second wait.
		while(color.a > 0) {
			color.a -= 0.02f;
			yield return null;
		}
		Debug.Log("Fading complete!");
		guiShow = false;
		canCallFunction = true;
	}

	public void OnGUI ()
	{
		GUI.color = color;
		GUI.skin.font = SFont;
		GUI.skin.label.fontSize = 20;
		GUI.skin.label.alignment = TextAnchor.LowerCenter;
		if (guiShow)
			GUI.Label (new Rect((Screen.width / 2) - 300 ,Screen.height - 50,Screen.width - 20 , 30), 
						"You cannot leave now, you must investigate !");
	}
}
