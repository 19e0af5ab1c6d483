// Stand-in of the Unity engine (not rebuilt): clock, log, screen, platform and pointer input. The host
// sets the screen size, the data folder and the pointer.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogWarning (object message)
		{
			Console.WriteLine ("Warning: " + message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}
	}

	public static class Screen
	{
		public static int width = 320, height = 240, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string persistentDataPath = Directory.CreateDirectory (Path.Combine (Path.GetTempPath (), "Program")).FullName;
	}

	public class WaitForEndOfFrame
	{
	}

	public class AndroidJavaClass
	{
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	// Unity reports a touch as the mouse: the host holds button 0 at a screen position.
	public static class Input
	{
		public static bool mouseHeld;
		public static Vector3 mousePosition;

		public static bool GetMouseButton (int button)
		{
			return button == 0 && mouseHeld;
		}
	}
}
