// Stand-in for the Unity engine's UI components (UnityEngine.UI): they keep their state and draw
// nothing.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour { }

	public class Image : Behaviour
	{
		public Sprite sprite;
		public bool raycastTarget = true;
		float fill = 1;

		/// <summary>
		/// Kept within 0..1, as the engine does.
		/// </summary>
		public float fillAmount {
			get { return fill; }
			set { fill = Math.Clamp (value, 0f, 1f); }
		}
	}
}
