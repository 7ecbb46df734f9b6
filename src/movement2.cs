/*
 * Moves the object backward along its local Z axis at 12 units per second.
 */
using System;
using UnityEngine;

[Serializable]
public class movement2 : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.Translate(0f, 0f, -Time.deltaTime * 12f);
	}

	public virtual void Main()
	{
	}
}
