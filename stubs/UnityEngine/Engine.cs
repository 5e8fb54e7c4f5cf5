// Stand-in for the Unity engine's player loop, clock, input and application (Unity does not run
// here). A host builds each scene through SceneManager.sceneBuilder and runs frames with Frame.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// The loaded scene's objects, in the order they were made.
		/// </summary>
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Call> invokes = new List<Call> ();
		internal static readonly List<(GameObject obj, double time)> destroys = new List<(GameObject, double)> ();
		internal static bool building;
		// Game times a little apart count as the same, so that sums of steps meet their marks.
		const double Margin = 0.000001;
		static KeyCode? pressed;

		internal class Call
		{
			public MonoBehaviour target;
			public string method;
			public double time;
			public float repeatRate;

			public Call (MonoBehaviour target, string method, double time, float repeatRate)
			{
				this.target = target;
				this.method = method;
				this.time = time;
				this.repeatRate = repeatRate;
			}
		}

		/// <summary>
		/// The key is down during the next frame.
		/// </summary>
		public static void Press (KeyCode key)
		{
			pressed = key;
		}

		/// <summary>
		/// One frame of that many real seconds, in Unity's order: Start, FixedUpdate steps, Update,
		/// due Invokes, LateUpdate, due Destroys, then a pending scene load.
		/// </summary>
		public static void Frame (float seconds)
		{
			Input.down = pressed;
			pressed = null;
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			// Objects made during the frame start in the next one, so one list serves the frame.
			List<MonoBehaviour> behaviours = Behaviours ();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.started && behaviour.isActiveAndEnabled)
				{
					behaviour.started = true;
					behaviour.Send ("Start");
				}
			}
			while (Time.fixedNow + Time.fixedDeltaTime <= Time.now + Margin)
			{
				Time.fixedNow += Time.fixedDeltaTime;
				SendAll (behaviours, "FixedUpdate");
			}
			SendAll (behaviours, "Update");
			for (Call due = NextDue (); due != null; due = NextDue ())
			{
				if (due.repeatRate > 0f)
				{
					due.time += due.repeatRate;
				}
				else
				{
					invokes.Remove (due);
				}
				due.target.Send (due.method);
			}
			SendAll (behaviours, "LateUpdate");
			foreach ((GameObject obj, double time) destroy in destroys.FindAll (d => d.time <= Time.now + Margin))
			{
				destroys.Remove (destroy);
				objects.Remove (destroy.obj);
				invokes.RemoveAll (i => i.target.gameObject == destroy.obj);
			}
			Input.down = null;
			if (SceneManager.pending != null)
			{
				Load (SceneManager.pending);
			}
		}

		/// <summary>
		/// Unloads the scene, with its pending Invokes and Destroys, and builds the named one; its
		/// behaviours on active objects then get Awake.
		/// </summary>
		public static void Load (string scene)
		{
			SceneManager.pending = null;
			objects.Clear ();
			invokes.Clear ();
			destroys.Clear ();
			SceneManager.Activate (scene);
			building = true;
			SceneManager.sceneBuilder (scene);
			building = false;
			foreach (MonoBehaviour behaviour in Behaviours ())
			{
				if (behaviour.gameObject.activeSelf)
				{
					behaviour.Wake ();
				}
			}
		}

		static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
			foreach (GameObject obj in objects)
			{
				foreach (Component component in obj.components)
				{
					if (component is MonoBehaviour behaviour)
					{
						behaviours.Add (behaviour);
					}
				}
			}
			return behaviours;
		}

		static void SendAll (List<MonoBehaviour> behaviours, string message)
		{
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.started && behaviour.isActiveAndEnabled)
				{
					behaviour.Send (message);
				}
			}
		}

		static Call NextDue ()
		{
			Call next = null;
			foreach (Call call in invokes)
			{
				if (call.time <= Time.now + Margin && (next == null || call.time < next.time))
				{
					next = call;
				}
			}
			return next;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime;
		// Kept as doubles, as the engine keeps them, so that long runs stay exact.
		internal static double now, fixedNow;

		public static float time
		{
			get { return (float)now; }
		}

		public static float fixedTime
		{
			get { return (float)fixedNow; }
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		internal static KeyCode? down;

		public static bool GetKeyDown (KeyCode key)
		{
			return down == key;
		}
	}

	public static class Application
	{
		/// <summary>
		/// Set by Quit; the host then ends.
		/// </summary>
		public static bool isQuitting;

		public static void Quit ()
		{
			isQuitting = true;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}
}
