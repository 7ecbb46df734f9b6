using System;
using UnityEngine;

/// <summary>
/// The player car's script. The checkpoints, pickups, parking and effects scripts share its
/// counts through these static fields.
/// </summary>
[Serializable]
public class CarMain1 : MonoBehaviour
{
	[NonSerialized]
	public static float time;

	[NonSerialized]
	public static int score;

	[NonSerialized]
	public static int checkpoints;

	[NonSerialized]
	public static int totalcheckpoint;

	[NonSerialized]
	public static int totalparking;

	[NonSerialized]
	public static bool reverse_bool;

	[NonSerialized]
	public static int speedcount;
}
