/*
 * Toggles this object's light component when F or the right mouse button is pressed.
 */
using UnityEngine;
using System;

	[Serializable] public class flashlighttoogle : MonoBehaviour {
	
	public void Update () {


		
		if (Input.GetKeyDown("f") || Input.GetMouseButtonDown(1))
		{
			if(light.enabled)
				light.enabled = false;
			else 
			light.enabled = true;
		}

	}

}
