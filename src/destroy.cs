/*
 * When the player car enters this trigger, it destroys one object found by the "boat" tag.
 * generate reactivates this trigger object.
 */
using System;
using UnityEngine;

[Serializable]
public class destroy : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider colision)
	{
		if (colision.tag == "PlayerCar")
		{
			Destroy(GameObject.FindWithTag("boat"));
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
