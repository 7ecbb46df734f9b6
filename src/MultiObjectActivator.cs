/*
 * Reveals three assigned objects when any collider enters this object's trigger. It does not check
 * what entered.
 */
using System;
using UnityEngine;

[Serializable]
public class MultiObjectActivator : MonoBehaviour
{
	public GameObject @object;

	public GameObject object2;

	public GameObject object3;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider colision)
	{
		@object.SetActive(true);
		object2.SetActive(true);
		object3.SetActive(true);
	}

	public virtual void Main()
	{
	}
}
