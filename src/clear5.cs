/*
 * Handles one checkpoint trigger for the player car: hides the marker, adds 10 seconds and 10
 * points, and updates CarMain1's checkpoint totals before deactivating itself.
 */
using System;
using UnityEngine;

[Serializable]
public class clear5 : MonoBehaviour
{
	public GameObject checkpoint;

	[NonSerialized]
	public static int checkpointcount;

	public virtual void Start()
	{
		checkpointcount = 0;
	}

	public virtual void OnTriggerEnter(Collider colision)
	{
		if (colision.tag == "PlayerCar")
		{
			checkpoint.SetActive(false);
			CarMain1.time += 10f;
			checkpointcount++;
			CarMain1.totalcheckpoint++;
			print(checkpointcount);
			// The count is shared by all clear5 instances, so the tenth one reached sets the
			// "checkpoints" PlayerPref.
			if (checkpointcount == 10)
			{
				PlayerPrefs.SetString("checkpoints", "true");
				print("level cleared");
			}
			CarMain1.checkpoints--;
			CarMain1.score += 10;
			// An inactive object gets no trigger events, so the same checkpoint cannot count
			// twice.
			gameObject.SetActive(false);
		}
	}

	public virtual void Main()
	{
	}
}
