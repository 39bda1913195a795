/*
 * Handles a key pickup by hover and key. Hovering sets the outline white and leaving sets it
 * black. The interact key shows "Picked Up a key" for one second, and the text then fades.
 * canCallFunction stays false from the press until the fade ends, so presses during the message
 * are ignored.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using Component = UnityEngine.Component;

[Serializable]
public class keysInteract : MonoBehaviour {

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
		myInputs inputManage = (myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs));
		if (mouseActive)
		{
			
			if (Input.GetKeyDown(inputManage.GetStringKeyToKeyCode(PlayerPrefs.GetString("InteractKey"))) && canCallFunction){
				// The key check above reads PlayerPrefs and converts the key name on every frame
				// while the cursor is over the object.
				StartCoroutine(FadeOutAfterTime(1));
				Debug.Log("Clicked on Keys!");
				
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
		transform.renderer.material.SetColor("_OutlineColor", Color.black);
		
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
		// Going from 1 down to 0 in steps of 0.02 takes about 50 frames.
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
		if (guiShow)
			GUI.Label (new Rect((Screen.width / 2) - 150 ,Screen.height - 50,Screen.width - 20 , 30), 
						"Picked Up a key");
	}
}
