/*
 * Each frame spins the object at 60 degrees per second about each axis whose flag is set. Several
 * flags combine their rotations.
 */
using System;
using UnityEngine;

[Serializable]
public class RotatorScript : MonoBehaviour
{
	public bool AxisX;

	public bool AxisY;

	public bool AxisZ;

	public virtual void spin()
	{
		if (AxisX)
		{
			transform.Rotate(60f * Time.deltaTime, 0f, 0f);
		}
		if (AxisY)
		{
			transform.Rotate(0f, 60f * Time.deltaTime, 0f);
		}
		if (AxisZ)
		{
			transform.Rotate(0f, 0f, 60f * Time.deltaTime);
		}
	}

	public virtual void Update()
	{
		spin();
	}
}
