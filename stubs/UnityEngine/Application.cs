// Stand-in for the Unity engine's Application, Screen, Time and Debug (not the engine itself).
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName = string.Empty;

		// Ends the current scene's objects and builds the scene the host registered under that name.
		public static void LoadLevel(string name) { EngineHost.Load(name); }

		public static void Quit()
		{
			PlayerPrefs.Save();
			EngineHost.quit = true;
			Console.WriteLine("Application.Quit");
		}

		// There is no store here: the URL is printed.
		public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); }
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Screen
	{
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
	}

	public static class Time
	{
		// Game time of one frame at a time scale of 1.
		public const float FRAME = 0.02f;
		public static float time, deltaTime = FRAME, timeScale = 1f;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
	}
}
