// Stand-in for the Unity engine: Debug (console on stderr, kept in Debug.history).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static List<string> history = new List<string>();

		static void Write(string kind, object message)
		{
			string line = kind + (message == null ? "Null" : message.ToString());
			history.Add(line);
			// Keeps only the newest 1000 lines.
			if (history.Count > 1000) history.RemoveAt(0);
			Console.Error.WriteLine(line);
		}
		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		/// <summary>
		/// Draws nothing here.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
