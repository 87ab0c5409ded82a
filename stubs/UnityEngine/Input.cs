// Stand-in for Unity's engine API (input, screen, application, system info and time): a 768x1024 Android phone whose touches and clock the host drives.
namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static Touch[] current = new Touch[0];
		internal static bool mouseDown;
		internal static bool mouseUp;
		internal static Vector3 mouse;

		internal static void Set(params Touch[] touches)
		{
			current = touches;
			mouseDown = touches.Length > 0 && touches[0].phase == TouchPhase.Began;
			mouseUp = touches.Length > 0 && touches[0].phase == TouchPhase.Ended;
			if (touches.Length > 0)
			{
				mouse = touches[0].position;
			}
		}

		public static int touchCount { get { return current.Length; } }
		public static Touch[] touches { get { return (Touch[]) current.Clone(); } }
		public static Vector3 mousePosition { get { return mouse; } }

		public static Touch GetTouch(int index)
		{
			return current[index];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width { get { return 768; } }
		public static int height { get { return 1024; } }
		public static float dpi { get { return 320f; } }
		/// <summary>
		/// Starts at 0 and changes nothing, unlike Unity, where it defaults to the system setting
		/// and governs whether the screen dims.
		/// </summary>
		public static int sleepTimeout { get; set; }
	}

	public enum RuntimePlatform
	{
		IPhonePlayer,
		Android
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork
	}

	public enum SystemLanguage
	{
		English
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static NetworkReachability internetReachability { get { return Host.Reachability; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static int targetFrameRate { get; set; }
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "Stand-in Android Phone"; } }
		public static string operatingSystem { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
	}

	public static class Time
	{
		private static double clock;

		public static float deltaTime { get; internal set; } = 1f / 60f;
		public static float time { get { return (float) clock; } }
		public static float timeScale { get; set; } = 1f;

		internal static void Reset()
		{
			timeScale = 1f;
			clock = 0;
			deltaTime = 1f / 60f;
		}

		internal static void Advance()
		{
			clock += deltaTime;
		}
	}
}
