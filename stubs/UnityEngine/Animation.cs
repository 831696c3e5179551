// Stand-in for the Unity engine: Animation, Animator and ParticleSystem (they record what they are told).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Animation : Behaviour
	{
		public string clip = "";
		public float length = 1f;
		float endsAt = -1f;

		public bool isPlaying { get { return endsAt >= 0f && Time.time < endsAt; } }
		public bool Play() { return Play(clip); }
		/// <summary>
		/// Any name plays for length seconds and returns true; Unity returns false for a clip it
		/// lacks.
		/// </summary>
		public bool Play(string animation) { clip = animation; endsAt = Time.time + length; return true; }
		public void Stop() { endsAt = -1f; }
	}

	public sealed class Animator : Behaviour
	{
		public string state = "";
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void Play(string stateName) { state = stateName; }
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public sealed class ParticleSystem : Component
	{
		public float startSize = 1f;
		public int maxParticles = 1000;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
