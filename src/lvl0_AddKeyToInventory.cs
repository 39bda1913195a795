/*
 * Lets the player take the level's key by hovering over this object and pressing the interact key
 * saved in PlayerPrefs. Taking it plays a sound and moves the objective forward on the player's
 * LevelController2 and on the notifier. It also destroys the key, enables lvl0_TurnBackAudio on
 * the building and deactivates keepingSlenderObject. Mouse enter and exit set mouseActive and the
 * outline colour.
 */
using UnityEngine;
using System;

[Serializable] [RequireComponent(typeof(AudioSource))]
public class lvl0_AddKeyToInventory : MonoBehaviour {

	public AudioClip newObjectiveSound;

	private bool guiKeyShow;	 
	private bool guiKeyClicked;

	public GameObject playerObject;

	public GameObject keyObject;
	public GameObject keepingSlenderObject;
	public GameObject buildingObject;

	public bool canCallFunction = true;
	public bool mouseActive;
	

	public Color color;
	public Font SFont;
	public bool guiShow = false; 

	
	public void Start () {

		color = Color.white;

	}
	
	public void Update () {

		myInputs _myInputs = (myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs));

		if(mouseActive && Input.GetKeyDown(_myInputs.GetStringKeyToKeyCode(PlayerPrefs.GetString("InteractKey"))) && canCallFunction)
		{
			
			LevelController2 _myLevelController = (LevelController2)playerObject.GetComponent(typeof(LevelController2));

            AudioSource.PlayClipAtPoint(newObjectiveSound, transform.position);

            _myLevelController.currentObjective = "Goal - Find the radio tower";
			
			Destroy(keyObject);
			
			lvl0_TurnBackAudio _lvl0_TurnBackAudio = (lvl0_TurnBackAudio)buildingObject.GetComponent(typeof(lvl0_TurnBackAudio));
			_lvl0_TurnBackAudio.enabled = true;
			
			NewObjectiveLvl0 newObjective = (NewObjectiveLvl0)GameObject.Find("ObjectiveNotificator").GetComponent(typeof(NewObjectiveLvl0));
			newObjective.gText = "Find the radio tower";
			newObjective.UpdateObjective();
			
			keepingSlenderObject.SetActive(false);
			
			// Cleared last so that later key presses cannot repeat the pickup.
			canCallFunction = false;			
			
		}

	}	

	public void OnMouseEnter()
	{

			renderer.material.SetColor("_OutlineColor", Color.white);  
			mouseActive = true;

	
	}

	public void OnMouseExit()
	{
	 
			// An alpha of zero hides the outline.
			renderer.material.SetColor("_OutlineColor", new Color(255,255,255,0) ); 
			mouseActive = false;	

	}
}
