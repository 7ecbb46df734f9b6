/*
 * Moves the object backward along its local Z axis at 10 units per second, independent of frame
 * rate.
 */
using System;
using UnityEngine;

[Serializable]
public class ReverseMover : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.Translate(0f, 0f, -Time.deltaTime * 10f);
	}

	public virtual void Main()
	{
	}
}
