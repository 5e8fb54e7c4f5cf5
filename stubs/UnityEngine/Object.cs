// Stand-in for the Unity engine's objects and components (Unity does not run here): only the
// members that the scripts call. Objects live in the loaded scene, Engine.objects, with no parents.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool (Object exists)
		{
			return !ReferenceEquals (exists, null);
		}

		/// <summary>
		/// The copy is a new object named "NAME(Clone)" with the original's tag; it gets no components.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.tag = original.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Takes the object out of the scene at the end of the frame in which t seconds of game time
		/// have passed.
		/// </summary>
		public static void Destroy (GameObject obj, float t = 0f)
		{
			Engine.destroys.Add ((obj, Time.now + t));
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf; }
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// Awake runs at once on an active object, or for a scene being built once it is complete.
		/// </summary>
		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (activeSelf && !Engine.building && component is MonoBehaviour behaviour)
			{
				behaviour.Wake ();
			}
			return component;
		}

		public T GetComponent<T> ()
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return default (T);
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (o => o.activeSelf && o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.Find (o => o.activeSelf && o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.objects.FindAll (o => o.activeSelf && o.tag == tag).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		public bool isActiveAndEnabled
		{
			get { return enabled && gameObject.activeSelf; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();
		internal bool awake, started;

		public void Invoke (string methodName, float time)
		{
			InvokeRepeating (methodName, time, 0f);
		}

		/// <summary>
		/// Calls the method after time seconds of game time, then every repeatRate seconds (0: once).
		/// </summary>
		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add (new Engine.Call (this, methodName, Time.now + time, repeatRate));
		}

		public void CancelInvoke (string methodName)
		{
			Engine.invokes.RemoveAll (i => i.target == this && i.method == methodName);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		internal void Wake ()
		{
			if (!awake)
			{
				awake = true;
				Send ("Awake");
			}
		}

		/// <summary>
		/// Calls the message method of that name, whatever its access, where the script has one.
		/// </summary>
		internal void Send (string methodName)
		{
			(Type, string) key = (GetType (), methodName);
			if (!messages.TryGetValue (key, out MethodInfo method))
			{
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				messages[key] = method = GetType ().GetMethod (methodName, flags, null, Type.EmptyTypes, null);
			}
			method?.Invoke (this, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 forward
		{
			get { return rotation.forward; }
		}

		public void LookAt (Transform target)
		{
			rotation.forward = (target.position - position).normalized;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The Camera of the active object tagged "MainCamera".
		/// </summary>
		public static Camera main
		{
			get
			{
				GameObject camera = GameObject.FindGameObjectWithTag ("MainCamera");
				return camera ? camera.GetComponent<Camera> () : null;
			}
		}
	}

	/// <summary>
	/// Remembers that it played; there is no sound here, so Play logs the object's name.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
			Debug.Log ("(sound) " + gameObject.name);
		}
	}

	/// <summary>
	/// Remembers the animation that plays.
	/// </summary>
	public class Animation : Behaviour
	{
		public string playing;

		public void Play (string animation)
		{
			playing = animation;
		}
	}

	public class HideInInspector : Attribute
	{
	}
}
