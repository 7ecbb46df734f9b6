/*
 * Moves the object forward along its local Z axis at 20 units per second.
 */
using System;
using UnityEngine;

[Serializable]
public class RapidMover : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.Translate(0f, 0f, Time.deltaTime * 20f);
	}

	public virtual void Main()
	{
	}
}
