/*
 * Every GUI pass, OnGUI draws "Objective Updated" followed by goaltext in the top-left corner.
 * FadeText waits four seconds, then starts Fade.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ObjectiveNotificator : MonoBehaviour
{
	public Color color;

	public string goaltext;

	public virtual void Start()
	{
		color = Color.white;
	}

	public virtual IEnumerator FadeText()
	{
		yield return new WaitForSeconds(4f);
		StartCoroutine(Fade());
	}

	public virtual IEnumerator Fade()
	{
		while (guiText.material.color.a > 0f)
		{
			Color textColor = guiText.material.color;
			// The alpha drops by 0.1 × 0.05 = 0.005 per second, so a fade from alpha 1 lasts about
			// 200 seconds.
			textColor.a = textColor.a - 0.1f * Time.deltaTime * 0.05f;
			guiText.material.color = textColor;
			yield return null;
		}
	}

	public virtual void OnGUI()
	{
		GUIStyle style = GUI.skin.GetStyle("Label");
		style.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(0f, 0f, Screen.width, Screen.height), "Objective Updated \n \n " + goaltext, style);
	}
}
