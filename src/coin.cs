/*
 * On player-car contact, sets the "coinsound" PlayerPref to 1, adds 10 points and hides the coin.
 * generate shows the coin again.
 */
using System;
using UnityEngine;

[Serializable]
public class coin : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider colision)
	{
		if (colision.tag == "PlayerCar")
		{
			PlayerPrefs.SetInt("coinsound", 1);
			CarMain1.score += 10;
			gameObject.SetActive(false);
		}
	}

	public virtual void generate()
	{
		gameObject.SetActive(true);
	}

	public virtual void Main()
	{
	}
}
