/*
 * Activates one assigned object when any collider enters this trigger. The collider is not
 * checked, and the object is never deactivated again.
 */
using System;
using UnityEngine;

[Serializable]
public class SingleObjectActivator : MonoBehaviour
{
	public GameObject @object;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider colision)
	{
		@object.SetActive(true);
	}

	public virtual void Main()
	{
	}
}
