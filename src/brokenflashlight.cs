/*
 * Shows a fading "flashlight is broken" message when the player presses the interact key while
 * hovering over this object. Mouse enter and exit toggle a red outline and the hover flag. Update
 * starts the coroutine, which holds the text for the given time, lowers the colour's alpha to
 * zero, then allows another press.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class brokenflashlight : MonoBehaviour
{
	public bool canCallFunction = true;
	public bool mouseActive = false;
	
	public Color color;
	public Font SFont;
	
	public bool guiShow = false;

    public void Start ()
	{
		color = Color.white;
	}

	public void Update()
	{
		myInputs _inputManager = (myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs));
		if(mouseActive && Input.GetKeyDown(_inputManager.GetStringKeyToKeyCode(PlayerPrefs.GetString("InteractKey"))) && canCallFunction)
		{
			StartCoroutine(FadeOutAfterTime(2));
			//fade gui text
		}
	}

	
	public void OnMouseEnter()
	{
		Debug.Log("Area not clear");
		renderer.material.SetColor("_OutlineColor", Color.red);
		mouseActive = true;
	}
	
	public void OnMouseExit()
	{
		Debug.Log("Area clear");
		renderer.material.SetColor("_OutlineColor", new Color(255, 255, 255, 0));
		mouseActive = false;
	}

	public IEnumerator FadeOutAfterTime(float time)
	{
		// This is cleared before the first yield, so a press on the next frame cannot start a
		// second fade.
		canCallFunction = false;
		color.a = 1;
		guiShow = true;
		
		Debug.Log("Début du temps");
		yield return new WaitForSeconds(time);
		Debug.Log("Fin du temps");
		
		Debug.Log("Fading");
		while(color.a >0)
		{
			// Alpha drops by 0.02 each frame. Starting from 1, that takes about 50 frames to reach
			// 0.
			color.a -= 0.02f;
			yield return null;
		}
		Debug.Log("Fading complete!");
		guiShow = false;
		
		canCallFunction = true;
	}
	
	public void OnGUI()
	{
		//Make the Text a custom color..
		GUI.color = color;
		GUI.skin.font = SFont;
		GUI.skin.label.fontSize = 20;
		GUI.skin.label.alignment = TextAnchor.LowerCenter;
		// The label uses the GUI.color set above, so lowering color.a fades it out.
		if(guiShow)
		{
		GUI.Label(new Rect(0,Screen.height-50, Screen.width - 20,30),
		"The flashlight is broken");
		
		}
	}
}
