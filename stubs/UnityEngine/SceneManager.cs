// Stand-in for the Unity engine's scene manager (Unity does not run here). As in Unity, a load
// happens at the end of the frame; a host builds each scene through sceneBuilder.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		/// <summary>
		/// Set by the host: makes the named scene's objects.
		/// </summary>
		public static Action<string> sceneBuilder;
		internal static string pending;
		static readonly List<string> buildOrder = new List<string> ();
		static Scene active;

		public static Scene GetActiveScene ()
		{
			return active;
		}

		public static void LoadScene (string sceneName)
		{
			pending = sceneName;
		}

		public static void LoadScene (int sceneBuildIndex)
		{
			pending = buildOrder[sceneBuildIndex];
		}

		/// <summary>
		/// A name gets its build index the first time it loads.
		/// </summary>
		internal static void Activate (string sceneName)
		{
			if (!buildOrder.Contains (sceneName))
			{
				buildOrder.Add (sceneName);
			}
			active = new Scene { name = sceneName, buildIndex = buildOrder.IndexOf (sceneName) };
		}
	}
}
