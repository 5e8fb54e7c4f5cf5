// Stand-in for the Unity engine's UI and Audio namespaces (Unity does not run here): only what
// the scripts call.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1f;

		/// <summary>
		/// Clamped to 0..1, as the engine does.
		/// </summary>
		public float fillAmount
		{
			get { return fill; }
			set { fill = Math.Clamp (value, 0f, 1f); }
		}
	}

	public class Button : Behaviour
	{
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent
		{
			Action listeners;

			public void AddListener (Action call)
			{
				listeners += call;
			}

			public void Invoke ()
			{
				listeners?.Invoke ();
			}
		}
	}
}

namespace UnityEngine.Audio
{
	/// <summary>
	/// Empty: only so that the scripts' using compiles.
	/// </summary>
	public class AudioMixer
	{
	}
}
