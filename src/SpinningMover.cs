/*
 * Each frame moves the object forward along local Z at 2 units per second while turning it about Y
 * at 30 degrees per second, so its path curves continuously.
 */
using System;
using UnityEngine;

[Serializable]
public class SpinningMover : MonoBehaviour
{
	private float time;

	private int seconds;

	private bool bool1;

	private bool bool2;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		time += Time.deltaTime;
		seconds = (int)time;
		transform.Translate(0f, 0f, Time.deltaTime * 2f);
		transform.Rotate(0f, Time.deltaTime * 30f, 0f);
	}

	public virtual void Main()
	{
	}
}
