// Stand-in for the Unity engine: AudioSource, AudioClip, AudioListener (state only, no sound).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip, lastOneShot;
		public bool mute, loop;
		public float volume = 1f, pitch = 1f;
		float endsAt = -1f, pausedLeft = -1f;

		public bool isPlaying { get { return endsAt >= 0f && (loop || Time.time < endsAt); } }
		/// <summary>
		/// No sound: playing lasts clip.length of game time, and PlayOneShot only records its clip.
		/// </summary>
		public void Play() { pausedLeft = -1f; endsAt = clip == null ? -1f : Time.time + clip.length; }
		public void Stop() { endsAt = pausedLeft = -1f; }
		public void Pause() { if (isPlaying) { pausedLeft = endsAt - Time.time; endsAt = -1f; } }
		public void UnPause() { if (pausedLeft >= 0f) { endsAt = Time.time + pausedLeft; pausedLeft = -1f; } }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public sealed class AudioListener : Behaviour { }
}
