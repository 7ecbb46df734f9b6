// A stand-in for the Unity engine: its services (time, screen, preferences, GUI, ray casts,
// resources, the log) and the host's frame loop that runs the scripts' messages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side: the objects of the scene and the frame loop.</summary>
	public static class Scene
	{
		public static readonly List<GameObject> objects = new List<GameObject>();

		internal static readonly List<(MonoBehaviour script, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();

		public static void Clear()
		{
			objects.Clear();
			invokes.Clear();
			GUI.draws.Clear();
			Time.time = 0f;
			Time.frameCount = 0;
		}

		/// <summary>Start once before the first Update, Update, due Invokes, then OnGUI.</summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.frameCount++;
			foreach (MonoBehaviour script in ActiveScripts())
			{
				if (!script.started)
				{
					script.started = true;
					Send(script, "Start", null);
				}
			}
			foreach (MonoBehaviour script in ActiveScripts())
			{
				if (script.gameObject.activeSelf)
				{
					Send(script, "Update", null);
				}
			}
			foreach (var invoke in invokes.FindAll(i => i.at <= Time.time))
			{
				invokes.Remove(invoke);
				if (objects.Contains(invoke.script.gameObject))
				{
					Send(invoke.script, invoke.method, null);
				}
			}
			GUI.draws.Clear();
			foreach (MonoBehaviour script in ActiveScripts())
			{
				GUIUtility.rotation = 0f;
				Send(script, "OnGUI", null);
			}
		}

		private static List<MonoBehaviour> ActiveScripts()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject o in objects.FindAll(o => o.activeSelf))
			{
				scripts.AddRange(o.Scripts());
			}
			return scripts;
		}

		/// <summary>Finds the message by its exact name; what it throws is written out.</summary>
		internal static void Send(MonoBehaviour script, string methodName, object value)
		{
			MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;

		public static float time;

		public static int frameCount;
	}

	public static class Screen
	{
		public static int width = 1200;

		public static int height = 800;
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static string GetString(string key)
		{
			return values.TryGetValue(key, out object value) && value is string text ? text : "";
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out object value) && value is int number ? number : 0;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	/// <summary>No renderer: the current frame's draws are kept for the host to read.</summary>
	public static class GUI
	{
		public static readonly List<(Rect rect, Texture texture, float rotation)> draws = new List<(Rect, Texture, float)>();

		public static void DrawTexture(Rect position, Texture image)
		{
			draws.Add((position, image, GUIUtility.rotation));
		}
	}

	public static class GUIUtility
	{
		internal static float rotation;

		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			rotation += angle;
		}
	}

	/// <summary>
	/// No physics engine: each active collider other than a WheelCollider stands for a level
	/// surface at its transform's height, and the ray hits the nearest within reach.
	/// </summary>
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			bool hit = false;
			Vector3 unit = direction * (1f / direction.magnitude);
			foreach (GameObject o in Scene.objects.FindAll(o => o.activeSelf))
			{
				Component surface = o.GetComponent(typeof(Collider));
				float distance = (o.transform.position.y - origin.y) / unit.y;
				if (surface != null && !(surface is WheelCollider) && distance >= 0f && distance <= maxDistance)
				{
					maxDistance = distance;
					hitInfo.point = origin + unit * distance;
					hit = true;
				}
			}
			return hit;
		}
	}

	public static class Resources
	{
		/// <summary>Finds the file of that name in Resources beside the built game; null when there is none.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0)
			{
				return null;
			}
			Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
			asset.name = path;
			return asset;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
