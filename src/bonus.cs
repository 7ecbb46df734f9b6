/*
 * Each player-car contact hides this pickup and adds to a static count shared by every bonus
 * instance. The first ten pickups extend CarMain1.time.
 */
using System;
using UnityEngine;

[Serializable]
public class bonus : MonoBehaviour
{
	public GameObject pickupObject;

	[NonSerialized]
	public static int bonuscount;

	public virtual void Start()
	{
		// Every instance's Start resets the shared count to zero.
		bonuscount = 0;
	}

	public virtual void OnTriggerEnter(Collider colision)
	{
		if (colision.tag == "PlayerCar")
		{
			pickupObject.SetActive(false);
			bonuscount++;
			// Pickups one through ten each add 5 seconds; from the eleventh on, the count still
			// rises but time is unchanged.
			if (bonuscount == 1 || bonuscount == 2 || bonuscount == 3 || bonuscount == 4 || bonuscount == 5 || bonuscount == 6 || bonuscount == 7 || bonuscount == 8 || bonuscount == 9 || bonuscount == 10)
			{
				CarMain1.time += 5f;
			}
		}
	}

	public virtual void Main()
	{
	}
}
