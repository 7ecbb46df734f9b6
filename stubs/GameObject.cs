// A stand-in for the Unity engine: the objects of a scene and their components, with the
// members that the scripts and the host's side call. No physics or rendering runs here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>A destroyed GameObject leaves the scene.</summary>
		public static void Destroy(Object obj)
		{
			Scene.objects.Remove(obj as GameObject);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		public Transform transform;

		private readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Scene.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		internal List<MonoBehaviour> Scripts()
		{
			return components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c);
		}

		/// <summary>Calls the method of that name on each script of an active object.</summary>
		public void SendMessage(string methodName, object value)
		{
			if (activeSelf)
			{
				foreach (MonoBehaviour script in Scripts())
				{
					Scene.Send(script, methodName, value);
				}
			}
		}

		public static GameObject Find(string name)
		{
			return Scene.objects.Find(o => o.activeSelf && o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Scene.objects.Find(o => o.activeSelf && o.tag == tag);
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		public Rigidbody rigidbody => (Rigidbody)gameObject.GetComponent(typeof(Rigidbody));

		public AudioSource audio => (AudioSource)gameObject.GetComponent(typeof(AudioSource));

		public Animation animation => (Animation)gameObject.GetComponent(typeof(Animation));

		/// <summary>This object's components of that type, then its descendants' through Transform parents.</summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			Collect(gameObject, type, found);
			return found.ToArray();
		}

		private static void Collect(GameObject owner, Type type, List<Component> found)
		{
			Component component = owner.GetComponent(type);
			if (component != null)
			{
				found.Add(component);
			}
			foreach (GameObject child in Scene.objects.FindAll(o => o.transform.parent == owner.transform))
			{
				Collect(child, type, found);
			}
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		/// <summary>Calls the method once after that much game time, even if the object is deactivated.</summary>
		public void Invoke(string methodName, float time)
		{
			Scene.invokes.Add((this, methodName, Time.time + time));
		}
	}

	public class Collider : Component
	{
	}

	public class WheelCollider : Collider
	{
		public float steerAngle;

		public float motorTorque;

		public float brakeTorque;

		public float radius;

		public float suspensionDistance;

		/// <summary>Set by the host, as the engine's physics would.</summary>
		public float rpm;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
	}

	public class AudioSource : Component
	{
		public float pitch = 1f;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Material : Object
	{
	}

	public class Texture : Object
	{
	}

	public class AnimationClip : Object
	{
	}

	public enum PlayMode
	{
		StopAll
	}

	public class Animation : Component
	{
		private string playing;

		public void Play(string animation, PlayMode mode)
		{
			playing = animation;
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
