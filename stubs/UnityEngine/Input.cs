// Stand-in for the Unity engine: Input, as state that the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	public static class Input
	{
		class Button { public bool held; public int downAt = -1; }
		static Dictionary<string, Button> keys = new Dictionary<string, Button>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static List<Touch> touches = new List<Touch>();
		public static string[] joystickNames = new string[0];

		internal static void Reset()
		{
			keys.Clear(); axes.Clear(); touches.Clear();
			joystickNames = new string[0];
		}

		static Button Get(string name)
		{
			if (!keys.TryGetValue(name, out Button b)) keys[name] = b = new Button();
			return b;
		}
		static void Set(string name, bool down)
		{
			Button b = Get(name);
			if (b.held == down) return;
			b.held = down;
			if (down) b.downAt = Time.frameCount + 1;
		}

		public static void SetKey(string name, bool down) { Set(name, down); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void SetMouseButton(int button, bool down) { Set("mouse " + button, down); }

		/// <summary>
		/// An unknown key name reads as not held here, whereas Unity throws an ArgumentException.
		/// </summary>
		public static bool GetKey(string name) { return Get(name).held; }
		public static bool GetKeyDown(string name) { return Get(name).downAt == Time.frameCount; }
		/// <summary>
		/// An axis that was never set reads as 0 here, while Unity throws for an axis that is not
		/// set up.
		/// </summary>
		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }
		public static float GetAxisRaw(string name) { return GetAxis(name); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown("mouse " + button); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static string[] GetJoystickNames() { return joystickNames; }
	}
}
