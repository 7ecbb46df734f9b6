/*
 * Moves the object backward along its local Z axis at 5 units per second.
 */
using System;
using UnityEngine;

[Serializable]
public class movement1 : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.Translate(0f, 0f, -Time.deltaTime * 5f);
	}

	public virtual void Main()
	{
	}
}
