using System;
using UnityEngine;

[Serializable]
public class highlight_white : MonoBehaviour
{
	public virtual void OnMouseEnter()
	{
		((Component)(object)this).renderer.material.SetColor("_OutlineColor", Color.white);
	}

	/// <summary>
	/// Only the alpha differs from the hover color. Zero alpha fades the outline out.
	/// </summary>
	public virtual void OnMouseExit()
	{
		((Component)(object)this).renderer.material.SetColor("_OutlineColor", new Color((float)255, (float)255, (float)255, (float)0));
	}
}
