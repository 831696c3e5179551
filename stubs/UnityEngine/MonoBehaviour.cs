// Stand-in for the Unity engine: MonoBehaviour, coroutines and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;
		internal List<Coroutine> routines = new List<Coroutine>();
		internal override void ResetState() { awoken = started = live = false; routines = new List<Coroutine>(); }

		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object r = Engine.Invoke(this, methodName, value, true);
			return r is IEnumerator e ? StartCoroutine(e, methodName) : null;
		}
		Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			if (!go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { routine = routine, owner = this, methodName = methodName };
			routines.Add(c);
			c.Step();
			return c;
		}
		public void StopCoroutine(IEnumerator routine) { routines.FindAll(c => c.routine == routine).ForEach(c => c.Stop()); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
		public void StopCoroutine(string methodName) { routines.FindAll(c => c.methodName == methodName).ForEach(c => c.Stop()); }
		public void StopAllCoroutines() { routines.ToArray().ForEach(c => c.Stop()); }
	}

	static class ArrayExt
	{
		internal static void ForEach<T>(this T[] a, Action<T> f) { foreach (T t in a) f(t); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// This stub has no end-of-frame phase, so a routine that yields this resumes on a later frame,
	/// whereas Unity resumes it at the end of the same frame.
	/// </summary>
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal string methodName;
		internal bool done;
		internal int lastFrame;
		internal float resumeAt;
		internal object waitFor;

		internal void Stop() { done = true; owner.routines.Remove(this); }

		internal bool Ready()
		{
			if (done || Time.frameCount <= lastFrame) return false;
			if (waitFor is WWW w) return w.isDone;
			if (waitFor is Coroutine c) return c.done;
			return Time.time >= resumeAt;
		}

		internal void Step()
		{
			while (!done)
			{
				lastFrame = Time.frameCount;
				bool more;
				try { more = routine.MoveNext(); }
				catch (Exception e) { Debug.LogError(e.ToString()); more = false; }
				if (!more) { Stop(); return; }
				object y = routine.Current;
				waitFor = y;
				resumeAt = 0f;
				if (y is WaitForSeconds s) resumeAt = Time.time + s.seconds;
				else if (y is IEnumerator e)
				{
					waitFor = owner.StartCoroutine(e);
					if (waitFor == null || ((Coroutine)waitFor).done) continue;
				}
				else if (y is Coroutine c && c.done) continue;
				return;
			}
		}
	}
}
