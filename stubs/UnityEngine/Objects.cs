// Stand-in for the engine: the scene's objects and their parts, with only what the scripts use.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		// A copy of the object, placed in the scene at position
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(((GameObject)original).name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		// The objects of the loaded level; the host clears it when it loads another
		public static List<GameObject> scene = new List<GameObject>();

		public string name;
		public Transform transform = new Transform();
		public AudioSource audio = new AudioSource();
		public Animation animation = new Animation();
		List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		// Calls the named method, private ones too, on each component that has it
		public void SendMessage(string methodName)
		{
			foreach (Component component in components)
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(component, null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.animation; } }
	}

	public class MonoBehaviour : Component
	{
	}

	public class GUIText : Component
	{
		public string text;
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity = new Quaternion { w = 1 };
	}

	// A sound or an animation: it plays for length seconds of Time.time, or until stopped
	public class Player
	{
		public float length = 1;
		float end = -1;

		public bool isPlaying { get { return Time.time < end; } }

		public void Stop()
		{
			end = -1;
		}

		protected void Begin()
		{
			end = Time.time + length;
		}
	}

	public class AudioSource : Player
	{
		public void Play()
		{
			Begin();
		}
	}

	public class Animation : Player
	{
		public string clip;

		public void Play(string animation)
		{
			clip = animation;
			Begin();
		}
	}
}
