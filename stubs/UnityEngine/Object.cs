// Stand-in for the Unity engine: Object (names, Instantiate, Destroy, null semantics).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = "";

		/// <summary>
		/// The name can still be read after destruction here, while Unity throws for a destroyed
		/// object.
		/// </summary>
		public virtual string name { get { return objName; } set { objName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && !this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// The short type name is used, giving "Cube (GameObject)" where Unity writes the
		/// namespace-qualified type name.
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original)
		{
			if (original is GameObject go) return Engine.CloneTree(go, null);
			if (original is Component c) return Engine.CloneTree(c.gameObject, c);
			Object copy = original.ShallowCopy();
			copy.name = original.name + "(Clone)";
			return copy;
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object o = Instantiate(original);
			Transform t = o is GameObject g ? g.transform : (o as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return o;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (obj) Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
			if (go) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) return go;
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) return c;
			}
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }
}
