/*
 * Every frame, tells the object's legacy Animation component to play the clip named "winn",
 * stopping any other clips.
 */
using System;
using UnityEngine;

[Serializable]
public class playani : MonoBehaviour
{
	public AnimationClip winn;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		animation.Play("winn", PlayMode.StopAll);
	}

	public virtual void Main()
	{
	}
}
