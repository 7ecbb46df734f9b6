/*
 * Moves the object backward along its local Z axis at one unit per second.
 */
using System;
using UnityEngine;

[Serializable]
public class movement : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.Translate(0f, 0f, -Time.deltaTime);
	}

	public virtual void Main()
	{
	}
}
