// Stand-in for the Unity engine: Component, Behaviour and the Unity 4 shortcut properties.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go == null ? null : go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }

		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Renderer renderer { get { return go.renderer; } }
		public AudioSource audio { get { return go.audio; } }
		public Animation animation { get { return go.animation; } }
		public ParticleSystem particleSystem { get { return go.particleSystem; } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		/// <summary>
		/// Hook run by Engine.CloneTree on each cloned behaviour; empty for plain behaviours.
		/// </summary>
		internal virtual void ResetState() { }
		public bool enabled
		{
			get { return isEnabled; }
			set { if (isEnabled == value) return; isEnabled = value; if (go != null) Engine.Refresh(go); }
		}
	}
}
