// Stand-in for Unity's engine API (the host side, for example/ and tests): runs frames in Unity's order and plays the player's touches, typing and the device's state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		private static readonly List<KeyValuePair<int, Action>> later = new List<KeyValuePair<int, Action>>();

		public static event Action Resetting;

		public static int FrameCount { get; private set; }
		public static NetworkReachability Reachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static bool Online { get { return Reachability != NetworkReachability.NotReachable; } }
		public static List<GuiControl> Controls { get; private set; } = new List<GuiControl>();

		public static string PrefsFile
		{
			set { PlayerPrefs.Load(value); }
		}

		public static void Reset()
		{
			Engine.catching++;
			try
			{
				Engine.Clear();
			}
			finally
			{
				Engine.catching--;
			}
			Engine.inFrame = false;
			Physics.Clear();
			later.Clear();
			Controls = new List<GuiControl>();
			FrameCount = 0;
			Time.Reset();
			Input.Set();
			Input.mouse = Vector3.zero;
			GUI.Reset();
			PrefsFile = null;
			Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Random.Seed(Random.DefaultSeed);
			if (Resetting != null)
			{
				Resetting();
			}
		}

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
			{
				Frame();
			}
		}

		public static void Later(Action action, int frames = 1)
		{
			later.Add(new KeyValuePair<int, Action>(FrameCount + frames, action));
		}

		public static void Tap(float x, float y)
		{
			Vector2 at = new Vector2(x, Screen.height - y);
			try
			{
				Input.Set(Finger(at, TouchPhase.Began));
				GUI.press = new Vector2(x, y);
				Frame();
				Input.Set(Finger(at, TouchPhase.Ended));
				GUI.click = new Vector2(x, y);
				Frame();
			}
			finally
			{
				Input.Set();
				GUI.press = null;
				GUI.click = null;
			}
		}

		public static void TapTwoFingers()
		{
			Vector2 first = new Vector2(Screen.width * 0.4f, Screen.height * 0.5f);
			Vector2 second = new Vector2(Screen.width * 0.6f, Screen.height * 0.5f);
			try
			{
				Input.Set(Finger(first, TouchPhase.Began), Finger(second, TouchPhase.Began));
				Frame();
				Input.Set(Finger(first, TouchPhase.Ended), Finger(second, TouchPhase.Ended));
				Frame();
			}
			finally
			{
				Input.Set();
			}
		}

		public static void Swipe(float x1, float y1, float x2, float y2)
		{
			const int moves = 3;
			Vector2 from = new Vector2(x1, Screen.height - y1), to = new Vector2(x2, Screen.height - y2);
			try
			{
				Input.Set(Finger(from, TouchPhase.Began));
				Frame();
				for (int i = 1; i <= moves; i++)
				{
					Input.Set(Finger(from + (to - from) * (i / (moves + 1f)), TouchPhase.Moved));
					Frame();
				}
				Input.Set(Finger(to, TouchPhase.Ended));
				Frame();
			}
			finally
			{
				Input.Set();
			}
		}

		public static void Type(string text)
		{
			GUI.typed = text ?? "";
			try
			{
				Frame();
			}
			finally
			{
				GUI.typed = null;
			}
		}

		public static void Pause()
		{
			Send(true);
		}

		public static void Resume()
		{
			Send(false);
		}

		public static void Seed(int seed)
		{
			Random.Seed(seed);
		}

		private static Touch Finger(Vector2 position, TouchPhase phase)
		{
			Touch touch = new Touch();
			touch.position = position;
			touch.phase = phase;
			return touch;
		}

		private static void Send(bool paused)
		{
			Engine.catching++;
			try
			{
				Engine.Broadcast("OnApplicationPause", paused);
			}
			finally
			{
				Engine.catching--;
			}
			Engine.ThrowFirstError();
		}

		private static void Frame()
		{
			Engine.catching++;
			Engine.inFrame = true;
			try
			{
				FrameCount++;
				// Every frame lasts a fixed sixtieth of a second of scaled time, where Unity
				// measures the real frame time.
				Time.deltaTime = Time.timeScale / 60f;
				while (true)
				{
					// Due actions run before Engine.WakeAndStart and the Update broadcast, and one
					// they schedule for no later than this frame runs in the same loop.
					int due = later.FindIndex(entry => entry.Key <= FrameCount);
					if (due < 0)
					{
						break;
					}
					Action action = later[due].Value;
					later.RemoveAt(due);
					try
					{
						action();
					}
					catch (Exception e)
					{
						Engine.Report(e);
					}
				}
				Engine.WakeAndStart();
				Engine.Broadcast("Update");
				Engine.StepCoroutines();
				Engine.Broadcast("LateUpdate");
				// Physics steps after LateUpdate here, whereas Unity runs its physics step before
				// Update.
				Physics.Step();
				GUI.BeginPass();
				Engine.Broadcast("OnGUI");
				Controls = GUI.EndPass();
				Engine.EndOfFrame();
				Time.Advance();
			}
			finally
			{
				Engine.inFrame = false;
				Engine.catching--;
			}
			Engine.ThrowFirstError();
		}
	}
}
