/*
 * Shows an interaction prompt while the player stays in this object's trigger. A left click plays
 * the locked-door clip at the player's position and replaces the prompt with a locked-door
 * message. The two flags link the trigger callbacks, Update and OnGUI. Leaving the trigger clears
 * both flags, so the prompt can appear again.
 */
using UnityEngine;
using System;

[Serializable] [RequireComponent(typeof(AudioSource))] public class InteractionDoor : MonoBehaviour {

	private bool guiDoorShow;	 
	private bool guiDoorClicked;
	
	public AudioClip doorLockedSound;

	public GameObject playerObject;

	public void Update () {
	

		if(guiDoorShow && Input.GetMouseButtonDown(0))
		{
			guiDoorShow = false;	

			AudioSource.PlayClipAtPoint(doorLockedSound, playerObject.transform.position);

			guiDoorClicked = true;

		}			
					
	}

	public void OnTriggerStay (Collider Col) {

		if(Col.tag == "Player" && !guiDoorClicked) guiDoorShow = true;

	}

	public void OnTriggerExit (Collider Col) {

		if(Col.tag == "Player"){
			guiDoorShow = false;	
			guiDoorClicked = false;	
		}
					
	}

	public void OnGUI () {

		
		
		if(guiDoorShow) GUI.Box(new Rect(Screen.width/2.9f,Screen.height/2.4f, 400, 40), "Press 'Left Mouse' to interact");
		if(guiDoorClicked) GUI.Box(new Rect(Screen.width/2.9f,Screen.height/2.4f, 400, 40), "That door seems to be locked, i think there is another way to enter");


	}

}
