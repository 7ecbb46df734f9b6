// A stand-in for the Unity engine: positions and turns, and the plain values that the scripts
// read and write. Orientation comes from the Euler angles in the engine's order: z, then x,
// then y. There is no scale.
using System;

namespace UnityEngine
{
	public class Transform : Component
	{
		/// <summary>
		/// Only the host and Translate move this; a parent's move doesn't carry the child along,
		/// unlike Unity.
		/// </summary>
		public Vector3 position;

		/// <summary>Set by the host; GetComponentsInChildren follows it.</summary>
		public Transform parent;

		private Vector3 angles;

		/// <summary>Degrees, each kept in 0–360.</summary>
		public Vector3 localEulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Vector3 up => Turn(new Vector3(0f, 1f, 0f));

		public void Translate(float x, float y, float z)
		{
			position = position + Turn(new Vector3(x, y, z));
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			// Adds to the Euler angles; Unity composes the turn about the local axes instead,
			// which differs once more than one angle is non-zero.
			localEulerAngles = angles + new Vector3(xAngle, yAngle, zAngle);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			return Around(2, -angles.z, Around(0, -angles.x, Around(1, -angles.y, point - position)));
		}

		private Vector3 Turn(Vector3 local)
		{
			return Around(1, angles.y, Around(0, angles.x, Around(2, angles.z, local)));
		}

		private static Vector3 Around(int axis, float degrees, Vector3 v)
		{
			float cos = MathF.Cos(degrees * MathF.PI / 180f);
			float sin = MathF.Sin(degrees * MathF.PI / 180f);
			if (axis == 0)
			{
				return new Vector3(v.x, v.y * cos - v.z * sin, v.y * sin + v.z * cos);
			}
			if (axis == 1)
			{
				return new Vector3(v.x * cos + v.z * sin, v.y, v.z * cos - v.x * sin);
			}
			return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
		}

		private static float Wrap(float degrees)
		{
			return (degrees % 360f + 360f) % 360f;
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Rect
	{
		public readonly float x;

		public readonly float y;

		public readonly float width;

		public readonly float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Mathf
	{
		public static float Round(float f)
		{
			return MathF.Round(f);
		}
	}
}
