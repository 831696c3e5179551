// Stand-in for the Prime31 plug-ins' shared base: MonoBehaviourGUI and Utils.logObject.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class MonoBehaviourGUI : MonoBehaviour
	{
	}

	public static class Utils
	{
		// Logs an object; a list is logged one element a line.
		public static void logObject(object obj)
		{
			if (obj is IEnumerable list && !(obj is string))
			{
				List<string> lines = new List<string>();
				foreach (object item in list)
				{
					lines.Add(item == null ? "null" : item.ToString());
				}
				Debug.Log("[" + lines.Count + "]\n" + string.Join("\n", lines));
			}
			else
			{
				Debug.Log(obj == null ? "null" : obj.ToString());
			}
		}
	}
}
