/*
 * A checkpoint trigger with no clear threshold. On player-car entry it hides the marker, adds 10
 * seconds and 10 points, updates CarMain1's totals, and raises timeadded_bool before deactivating
 * itself.
 */
using System;
using UnityEngine;

[Serializable]
public class cleartime : MonoBehaviour
{
	public GameObject checkpoint;

	[NonSerialized]
	public static int checkpointcount;

	[NonSerialized]
	public static bool timeadded_bool;

	public virtual void Start()
	{
		// Only the flag is reset in Start; the static checkpointcount keeps its value.
		timeadded_bool = false;
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider colision)
	{
		if (colision.tag == "PlayerCar")
		{
			checkpoint.SetActive(false);
			CarMain1.totalcheckpoint++;
			CarMain1.time += 10f;
			// Schedules deactiveit one second later to lower timeadded_bool again.
			Invoke("deactiveit", 1f);
			timeadded_bool = true;
			checkpointcount++;
			CarMain1.checkpoints--;
			CarMain1.score += 10;
			gameObject.SetActive(false);
		}
	}

	public virtual void deactiveit()
	{
		timeadded_bool = false;
	}

	public virtual void Main()
	{
	}
}
