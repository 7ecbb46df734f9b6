/*
 * Moves the object forward along local Z at 2 units per second, but only during whole seconds of
 * its own elapsed time that divide by three.
 */
using System;
using UnityEngine;

[Serializable]
public class PeriodicMover : MonoBehaviour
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
		// For example, time 3.4 truncates to 3, so the object moves; at 4.2 it stops until time
		// reaches 6.
		if (seconds % 3 == 0)
		{
			transform.Translate(0f, 0f, Time.deltaTime * 2f);
		}
	}

	public virtual void Main()
	{
	}
}
