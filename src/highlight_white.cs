/*
 * Shows a white outline while the object is hovered; on exit, zero alpha hides it.
 */
using System;
using UnityEngine;

[Serializable]
public class highlight_white : MonoBehaviour
{
	public virtual void OnMouseEnter()
	{
		renderer.material.SetColor("_OutlineColor", Color.white);
	}

	public virtual void OnMouseExit()
	{
		renderer.material.SetColor("_OutlineColor", new Color(255, 255, 255, 0));
	}
}
