/*
 * Drives an AI car around a loop of waypoints. Start sets the rigidbody's center of mass and
 * collects the waypoint transforms under pathGroup. Each frame, Update steers the front wheels
 * toward the current waypoint and applies rear-wheel torque or braking when isControll is set. It
 * also swaps the brake-light material and sets the engine pitch from currentSpeed, which only Move
 * recomputes, so with isControll false the pitch keeps the last value. Update also copies the
 * static lap counts from laps and, once a count is above zero, locks the steering and brakes of
 * the scene object named AI1 or AI2.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("CarPhys/AIScripts/AICarScript")]
public class AICarScript : MonoBehaviour
{
	public Vector3 centerOfMass;

	public UnityScript.Lang.Array path;

	public Transform pathGroup;

	public float maxSteer;

	public WheelCollider wheelFL;

	public WheelCollider wheelFR;

	public WheelCollider wheelRL;

	public WheelCollider wheelRR;

	public int currentPathObj;

	public float distFromPath;

	public float maxTorque;

	public float currentSpeed;

	public float topSpeed;

	public float decellarationSpeed;

	public laps Laps;

	public Renderer breakingMesh;

	public Material idleBreakLight;

	public Material activeBreakLight;

	public bool isBreaking;

	public bool inSector;

	public bool isControll;

	public int[] gearRatio;

	public int AI1;

	public int AI2;

	public int AI3;

	public AICarScript()
	{
		maxSteer = 15f;
		distFromPath = 20f;
		maxTorque = 50f;
		topSpeed = 150f;
		decellarationSpeed = 10f;
	}

	public virtual void Start()
	{
		base.rigidbody.centerOfMass = centerOfMass;
		GetPath();
	}

	public virtual void GetPath()
	{
		// GetComponentsInChildren also returns pathGroup's own Transform, so path[0] is pathGroup
		// itself and the waypoints follow in hierarchy order.
		UnityScript.Lang.Array array = pathGroup.GetComponentsInChildren(typeof(Transform));
		path = new UnityScript.Lang.Array();
		Transform pathNode;
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(array);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is Transform))
			{
				current = RuntimeServices.Coerce(current, typeof(Transform));
			}
			pathNode = (Transform)current;
			path.Add(pathNode);
			UnityRuntimeServices.Update(enumerator, pathNode);
		}
	}

	public virtual void EngineSound()
	{
		int index = 0;
		while (index < gearRatio.Length - 1)
		{
			// gearRatio must be in ascending order. index ends at the first ratio that is above
			// currentSpeed, or at the last ratio, whose band goes on past it.
			if (gearRatio[index] > currentSpeed)
			{
				break;
			}
			index++;
		}
		// Example with gearRatio {20, 40, 60} and currentSpeed 30: the loop stops at index 1
		// because 40 > 30, so lowerRatio is 20 and upperRatio is 40.
		float lowerRatio = (index != 0) ? gearRatio[index - 1] : 0f;
		float upperRatio = gearRatio[index];
		// Continuing the example, pitch = (30 - 20) / (40 - 20) + 1 = 1.5. Within a band the pitch
		// runs from 1 to 2, and above the last ratio it keeps rising past 2.
		float pitch = (currentSpeed - lowerRatio) / (upperRatio - lowerRatio) + 1f;
		base.audio.pitch = pitch;
	}

	public virtual void Update()
	{
		AI1 = laps.AI1Laps;
		AI2 = laps.AI2Laps;
		AI3 = laps.AI3Laps;
		GetSteer();
		if (isControll)
		{
			Move();
		}
		BreakingEffect();
		EngineSound();
		// Every AICarScript instance runs these checks each frame, and each one acts on the object
		// found by name rather than on this car.
		if (laps.AI1Laps > 0)
		{
			((AICarScript)GameObject.Find("AI1").GetComponent(typeof(AICarScript))).wheelFL.steerAngle = 45f;
			((AICarScript)GameObject.Find("AI1").GetComponent(typeof(AICarScript))).wheelFR.steerAngle = 45f;
			((AICarScript)GameObject.Find("AI1").GetComponent(typeof(AICarScript))).wheelRL.brakeTorque = 100f;
			((AICarScript)GameObject.Find("AI1").GetComponent(typeof(AICarScript))).wheelRR.brakeTorque = 100f;
			Debug.Log("AI1 stop");
		}
		if (laps.AI2Laps > 0)
		{
			((AICarScript)GameObject.Find("AI2").GetComponent(typeof(AICarScript))).wheelFL.steerAngle = 45f;
			((AICarScript)GameObject.Find("AI2").GetComponent(typeof(AICarScript))).wheelFR.steerAngle = 45f;
			((AICarScript)GameObject.Find("AI2").GetComponent(typeof(AICarScript))).wheelRL.brakeTorque = 100f;
			((AICarScript)GameObject.Find("AI2").GetComponent(typeof(AICarScript))).wheelRR.brakeTorque = 100f;
			Debug.Log("AI2 stop");
		}
	}

	public virtual void FixedUpdate()
	{
	}

	public virtual void GetSteer()
	{
		Transform target = path[currentPathObj] as Transform;
		Vector3 relativeTarget = base.transform.InverseTransformPoint(target.position);
		// x / magnitude lies between -1 and 1, so steer stays within ±maxSteer. For example, a
		// target 10 units right and 10 ahead gives about 0.707, or about 10.6 degrees with
		// maxSteer 15.
		float steer = maxSteer * (relativeTarget.x / relativeTarget.magnitude);
		wheelFL.steerAngle = steer;
		wheelFR.steerAngle = steer;
		// The car moves on to the next waypoint once it is within distFromPath of the current one.
		// Resetting the index to 0 makes the path loop.
		if (relativeTarget.magnitude <= distFromPath)
		{
			currentPathObj++;
		}
		if (currentPathObj >= path.length)
		{
			currentPathObj = 0;
		}
	}

	public virtual void Move()
	{
		// Example: radius 0.4 and rpm 500 give 6 * 0.4 * 500 * 60 / 1000 = 72, then rounded to a
		// whole number.
		currentSpeed = 6f * wheelRL.radius * wheelRL.rpm * 60f / 1000f;
		currentSpeed = Mathf.Round(currentSpeed);
		// While inSector is true, neither branch runs, so the wheels keep whatever torque and
		// brake were last set.
		if (currentSpeed <= topSpeed && !inSector)
		{
			wheelRL.motorTorque = maxTorque;
			wheelRR.motorTorque = maxTorque;
			wheelRL.brakeTorque = 0f;
			wheelRR.brakeTorque = 0f;
		}
		else if (!inSector)
		{
			wheelRL.motorTorque = 0f;
			wheelRR.motorTorque = 0f;
			wheelRL.brakeTorque = decellarationSpeed;
			wheelRR.brakeTorque = decellarationSpeed;
		}
	}

	public virtual void BreakingEffect()
	{
		if (isBreaking)
		{
			breakingMesh.material = activeBreakLight;
		}
		else
		{
			breakingMesh.material = idleBreakLight;
		}
	}
}
