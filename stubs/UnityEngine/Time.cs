// Stand-in for the Unity engine: Time (advanced by Engine.Frame).
namespace UnityEngine
{
	public static class Time
	{
		static float scaledDelta;
		internal static bool inFixed;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float time { get; private set; }
		internal static float fixedTime;
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static int frameCount { get; private set; }
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : scaledDelta; } }

		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			unscaledTime += dt;
			// No clamp by maximumDeltaTime here, unlike Unity, which caps each frame's delta.
			scaledDelta = dt * timeScale;
			time += scaledDelta;
		}

		internal static void Reset()
		{
			time = unscaledTime = unscaledDeltaTime = scaledDelta = 0f;
			fixedTime = 0f;
			frameCount = 0;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
			inFixed = false;
		}
	}
}
