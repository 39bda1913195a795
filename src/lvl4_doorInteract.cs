/*
 * Lets the player open a door by hovering over it and pressing the saved interact key. Hovering
 * outlines the object and sets mouseActive. The first key press then plays the Door animation,
 * activates engageScript and sets freezePlayer, and clearing canCallFunction stops later presses
 * from repeating this. From then on Update pins the AdvancedPlayer object to a fixed position and
 * rotation every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class lvl4_doorInteract : MonoBehaviour
{
    // Component defaults
    public lvl4_doorInteract() { this.canCallFunction = true; }


    public bool canCallFunction;
    public bool freezePlayer;
    public bool mouseActive;
    public GameObject engageScript;
    
    public void Update()
    {
        myInputs myInputs;
        myInputs = (myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs));
		if (this.mouseActive)
		{
			if (Input.GetKeyDown(myInputs.GetStringKeyToKeyCode(PlayerPrefs.GetString("InteractKey"))))
			{
				if (this.canCallFunction)
				{
                    GameObject.Find("Door").animation.Play("Lvl4DoorOpening");
                    this.freezePlayer = true;
                    this.canCallFunction = false;
                    this.engageScript.SetActive(true);
				}
			}
		}
		if (this.freezePlayer)
		{
            // Transform.position returns a copy, so each axis is set on the copy and written back;
            // the net result is the fixed point (0.2984754, 0.58, 4.378415).
            Transform player = GameObject.Find("AdvancedPlayer").transform;
            Vector3 position = player.position;
            position.x = 0.2984754f;
            player.position = position;
            position = player.position;
            position.y = 0.58f;
            player.position = position;
            position = player.position;
            position.z = 4.378415f;
            player.position = position;
            // A turn of 271.8051 degrees about x; its quaternion's y and z, cleared below, are 0.
            Quaternion rotation = Quaternion.Euler(271.8051f, 0f, 0f);
            player.rotation = rotation;
            rotation = player.rotation;
            rotation.y = 0;
            player.rotation = rotation;
            rotation = player.rotation;
            rotation.z = 0;
            player.rotation = rotation;
        }
    }
    
    public void OnMouseEnter()
    {
        this.renderer.material.SetColor("_OutlineColor", Color.white);
        this.mouseActive = true;
    }
    
    public void OnMouseExit()
    {
        // Color takes components from 0 to 1, and an alpha of 0 makes the outline invisible.
        this.renderer.material.SetColor("_OutlineColor", new Color(255, 255, 255, 0));
        this.mouseActive = false;
    }
    
}
