/*
 * Plays a sound and shows a two-line "Objective updated !" notice when another script sets gText
 * and calls UpdateObjective. The coroutine keeps the text fully opaque for the given number of
 * seconds and then lowers the shared color's alpha. OnGUI draws the notice in that color on every
 * GUI pass while guiShow is set.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using Component = UnityEngine.Component;

[Serializable]
public class NewObjectiveLvl0 : MonoBehaviour {
	
	public bool canCallFunction = true;
	public AudioClip newObjectiveSound;
	public bool mouseActive;
	public Color color;
	public Font SFont;
	public bool guiShow;
	public string gText;
	
	public void Start ()
	{
		color = Color.white;
	}
	
	public virtual void UpdateObjective ()
	{
		AudioSource.PlayClipAtPoint(newObjectiveSound, transform.position);
		StartCoroutine(FadeOutAfterTime(3));
	}

	/// <summary>
	/// If this starts again while an earlier run is still fading, both loops lower the same alpha,
	/// so the fade goes twice as fast.
	/// </summary>
	public virtual IEnumerator FadeOutAfterTime ( float time  ){

        canCallFunction = false;
	
		// Alpha starts at 1 and drops 0.02 per frame, so the fade lasts about 50 frames after the wait.
		color.a = 1;
		guiShow = true;
		yield return new WaitForSeconds(time);
	
		while(color.a > 0) {
			color.a -= 0.02f;
			yield return null;
		}
		guiShow = false;
	}

	public virtual void OnGUI ()
	{
		// Color and skin settings are applied before the guiShow check, so they change even when
		// nothing is drawn.
		GUI.color = color;
		GUI.skin.font = SFont;
		GUI.skin.label.fontSize = 20;
		GUI.skin.label.alignment = TextAnchor.UpperCenter;
		if (guiShow)
		{
			GUI.Label (new Rect(0,50,Screen.width - 20 , 30), "Objective updated !");
			GUI.Label (new Rect(0,90,Screen.width - 20 , 30), gText);
		}
	}
}
