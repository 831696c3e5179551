// Stand-in for the Unity engine: GameObject (components, activation, Find, SendMessage).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keepOnLoad, isAsset;
		bool active = true;
		/// <summary>
		/// Any string is accepted and compared as it is, whereas Unity throws when a tag is set
		/// that the project does not define.
		/// </summary>
		public string tag = "Untagged";
		/// <summary>
		/// Any int is stored here, while Unity reports an error for a layer outside 0 to 31.
		/// </summary>
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.objects.Add(this);
		}
		internal GameObject(bool bare) { }
		internal void SetActiveRaw(bool value) { active = value; }

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get
			{
				if (isAsset || destroyed || !active) return false;
				Transform p = transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Engine.Refresh(this);
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			if (c is RectTransform rt && !(transform is RectTransform))
			{
				Transform old = transform;
				rt.go = this;
				rt.CopyFrom(old);
				components[0] = rt;
				old.destroyed = true;
				return rt;
			}
			Attach(c);
			if (c is MonoBehaviour) Engine.Refresh(this);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> list, bool inactive)
		{
			if (!inactive && !go.activeInHierarchy) return;
			foreach (Component c in go.components) if (c is T t && !c.destroyed) list.Add(t);
			foreach (Transform ch in go.transform.children) Collect(ch.gameObject, list, inactive);
		}

		public static GameObject Find(string name) { return Find(name, false); }
		internal static GameObject Find(string name, bool inactive)
		{
			bool rooted = name.StartsWith("/");
			string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.name != parts[0] || (!inactive && !go.activeInHierarchy) || (rooted && go.transform.parent != null)) continue;
				if (parts.Length == 1) return go;
				Transform t = go.transform.Find(parts[1]);
				if (t != null && (inactive || t.gameObject.activeInHierarchy)) return t.gameObject;
			}
			return null;
		}
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
					if (c is MonoBehaviour mb && !c.destroyed && Engine.Call(mb, methodName, value, true)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}
}
