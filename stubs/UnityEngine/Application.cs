// Stand-in for the Unity engine: Application, Screen, SystemInfo, QualitySettings, RenderSettings.
using System;
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage { English, Spanish, Portuguese, French, German, Japanese }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		public static int loadedLevel = -1;
		public static string loadedLevelName = "";
		public static int targetFrameRate = -1;
		/// <summary>
		/// Fixed here to false and LinuxPlayer; Unity reports the editor or player actually
		/// running.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static string persistentDataPath
		{
			get
			{
				// Unlike Unity's fixed folder per platform, the path is GAME_DATA_DIR or a folder
				// in the user profile, created on each read.
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".racegame");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = (Environment.GetEnvironmentVariable("LANG") ?? "").ToLowerInvariant();
				if (lang.StartsWith("es")) return SystemLanguage.Spanish;
				if (lang.StartsWith("pt")) return SystemLanguage.Portuguese;
				if (lang.StartsWith("fr")) return SystemLanguage.French;
				if (lang.StartsWith("de")) return SystemLanguage.German;
				if (lang.StartsWith("ja")) return SystemLanguage.Japanese;
				return SystemLanguage.English;
			}
		}

		public static NetworkReachability internetReachability
		{
			get
			{
				return string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER_DIR"))
					? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
			}
		}

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.scenes.Count) { Debug.LogError("Scene " + index + " couldn't be loaded"); return; }
			Engine.pendingLoad = index;
		}
		public static void LoadLevel(string name)
		{
			int index = Engine.scenes.FindIndex(s => s.Key == name);
			if (index < 0) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return; }
			Engine.pendingLoad = index;
		}

		/// <summary>
		/// Only logged; Unity opens the link.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		public static void Quit() { Debug.Log("Application.Quit"); Engine.quitRequested = true; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static int sleepTimeout = -2;
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	public static class QualitySettings
	{
		static int level = 2;
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = index; }
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}
}
