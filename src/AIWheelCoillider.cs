/*
 * Keeps a visible wheel in step with its WheelCollider each frame. It spins the wheel about local
 * X, sets its yaw from steerAngle, and places it by casting a ray down the collider's up axis for
 * radius plus suspensionDistance.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("CarPhys/AIScripts/AIWheelCollider")]
public class AIWheelCoillider : MonoBehaviour
{
	public WheelCollider myWheelCollider;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// rpm / 60 * 360 is degrees per second, so 120 rpm turns 720 degrees per second, scaled by
		// the frame time.
		base.transform.Rotate(myWheelCollider.rpm / 60f * 360f * Time.deltaTime, 0f, 0f);
		RaycastHit hit;
		Vector3 localEulerAngles = base.transform.localEulerAngles;
		localEulerAngles.y = myWheelCollider.steerAngle - localEulerAngles.z;
		base.transform.localEulerAngles = localEulerAngles;
		Vector3 wheelPosition;
		// On a hit, the wheel center sits one radius above the contact point. With no ground in
		// reach, it hangs at full suspension extension.
		if (Physics.Raycast(myWheelCollider.transform.position, -myWheelCollider.transform.up, out hit, myWheelCollider.radius + myWheelCollider.suspensionDistance))
		{
			wheelPosition = hit.point + myWheelCollider.transform.up * myWheelCollider.radius;
		}
		else
		{
			wheelPosition = myWheelCollider.transform.position - myWheelCollider.transform.up * myWheelCollider.suspensionDistance;
		}
		base.transform.position = wheelPosition;
	}
}
