/*
 * Slides the object along its local X axis at 10 units per second, scaled by frame time.
 */
using System;
using UnityEngine;

[Serializable]
public class SideSlider : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.Translate(Time.deltaTime * 10f, 0f, 0f);
	}

	public virtual void Main()
	{
	}
}
