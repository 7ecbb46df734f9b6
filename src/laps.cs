using System;
using UnityEngine;

/// <summary>
/// The finish line. Counts a lap for the car named AI1, AI2 or AI3 that enters it.
/// </summary>
[Serializable]
public class laps : MonoBehaviour
{
	[NonSerialized]
	public static int AI1Laps;

	[NonSerialized]
	public static int AI2Laps;

	[NonSerialized]
	public static int AI3Laps;

	public virtual void OnTriggerEnter(Collider colision)
	{
		if (colision.gameObject.name == "AI1")
		{
			AI1Laps++;
		}
		else if (colision.gameObject.name == "AI2")
		{
			AI2Laps++;
		}
		else if (colision.gameObject.name == "AI3")
		{
			AI3Laps++;
		}
	}
}
