/*
 * Shows a loading screen with a full-screen background, a logo and one randomly chosen hint, drawn
 * on each GUI pass.
 */
using System;
using UnityEngine;

[Serializable]
public class loadingScreen : MonoBehaviour
{
	public int tipIndex;

	public string tipString;

	public GUISkin mySkin;

	public Texture backIMG;

	public Texture myLogo;

	public virtual void Start()
	{
		// Integer Range excludes the upper bound, so the index is 0 to 3 and exactly one hint
		// below matches.
		tipIndex = UnityEngine.Random.Range(0, 4);
		if (tipIndex == 0)
		{
			tipString = "Hint: Avoid looking SlenderMan too long or he will kill you.";
		}
		if (tipIndex == 1)
		{
			tipString = "Hint: The 8 are pages which are randomly placed in the level 'alone'";
		}
		if (tipIndex == 2)
		{
			tipString = "Hint: Extras are hidden in levels, finding it will give you informations about the case";
		}
		if (tipIndex == 3)
		{
			tipString = "Hint: The Slenderman was created by Dale Morrow for an horror photo contest !";
		}
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		GUI.skin = mySkin;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backIMG);
		GUI.DrawTexture(new Rect(20, 20, 256, 128), myLogo);
		// Both labels are anchored to the bottom edge, 100 and 50 pixels up, so they follow the
		// screen size.
		GUI.Label(new Rect(50, Screen.height - 100, Screen.width - 50, 35), "loading...");
		GUI.Label(new Rect(50, Screen.height - 50, Screen.width - 50, 35), tipString);
	}
}
