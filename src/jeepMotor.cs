/*
 * Drives the assigned object along world x at 9 units per second, scaled by frame time.
 */
using System;
using UnityEngine;

[Serializable]
public class jeepMotor : MonoBehaviour
{
	public GameObject myJeepObject;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		float newX = myJeepObject.transform.position.x + Time.deltaTime * 9;
		Vector3 position = myJeepObject.transform.position;
		position.x = newX;
		myJeepObject.transform.position = position;
	}
}
