/*
 * Replaces the current scene with lvl4b as soon as this component's Start runs.
 */
using System;
using UnityEngine;

[Serializable]
public class lvl4EndingScene : MonoBehaviour
{
	public int tipIndex;
	public string tipString;
	public Texture backIMG;
	public Texture myLogo;
	public GUISkin mySkin;
	public bool LoadNextLvl;
	
	public void Start() {
        Application.LoadLevel("lvl4b");
    }

	public void OnGUI() {}

}
