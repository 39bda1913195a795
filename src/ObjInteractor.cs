/*
 * Tracks mouse hover to swap the renderer's outline colour and set mouseActive. Each frame, Update
 * looks up the InputManager's myInputs component and checks the key saved under the "InteractKey"
 * preference. If that key is pressed while the pointer is over the object and canCallFunction is
 * true, it starts FadeOutAfterTime. That coroutine shows displayText through OnGUI for the wait
 * time, then lowers the alpha of the shared color field to zero.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjInteractor : MonoBehaviour
{
	public Color inColor = Color.white;

	public Color outColor = new Color(255f, 255f, 255f, 0f);

	public string displayText;

	public bool canCallFunction = true;

	public bool mouseActive;

	private Color color;

	public Font SFont;

	private bool guiShow;

	public virtual void Start()
	{
		color = Color.white;
	}

	public virtual void Update()
	{
		myInputs myInputs = (myInputs)GameObject.Find("InputManager").GetComponent(typeof(myInputs));
		if (mouseActive && Input.GetKeyDown(myInputs.GetStringKeyToKeyCode(PlayerPrefs.GetString("InteractKey"))) && canCallFunction)
		{
			StartCoroutine(FadeOutAfterTime(2f));
		}
	}

	public virtual void OnMouseEnter()
	{
		GetComponent<Renderer>().material.SetColor("_OutlineColor", inColor);
		mouseActive = true;
	}

	public virtual void OnMouseExit()
	{
		GetComponent<Renderer>().material.SetColor("_OutlineColor", outColor);
		mouseActive = false;
	}

	public virtual System.Collections.IEnumerator FadeOutAfterTime(float time)
	{
		// This stays false until the fade ends, so a key press while the text is showing cannot
		// start a second overlapping coroutine.
		canCallFunction = false;
		color.a = 1;
		this.guiShow = true;
		yield return new WaitForSeconds(time);
		// Alpha starts at 1 and drops by 0.02 per frame, so the fade lasts about 50 frames after
		// the wait.
		while (color.a > 0f)
		{
			color.a -= 0.02f;
			yield return null;
		}
		this.guiShow = false;
		canCallFunction = true;
	}

	public virtual void OnGUI()
	{
		// This is set before the guiShow check, so the alpha lowered by FadeOutAfterTime fades the
		// label.
		GUI.color = color;
		GUI.skin.font = SFont;
		GUI.skin.label.fontSize = 20;
		GUI.skin.label.alignment = TextAnchor.LowerCenter;
		if (this.guiShow)
		{
			GUI.Label(new Rect(0f, Screen.height - 50, Screen.width - 20, 30f), displayText);
		}
	}
}
