/*
 * Handles one checkpoint trigger for the player car: hides the marker, adds 10 seconds and 10
 * points, and updates CarMain1's checkpoint totals before deactivating itself.
 */
using System;
using UnityEngine;

[Serializable]
public class clear3 : MonoBehaviour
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
			print(checkpointcount);
			CarMain1.totalcheckpoint++;
			// The count is shared by all clear3 instances, so the fifth one reached sets the
			// "checkpoints" PlayerPref.
			if (checkpointcount == 5)
			{
				PlayerPrefs.SetString("checkpoints", "true");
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
