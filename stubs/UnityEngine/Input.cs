// Stand-in for the Unity engine's Input (not the engine itself): the host sets what the next frame reads.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape, Menu }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		static bool fireDown, fireUp;
		static Vector3 mouse;
		static readonly List<Touch> touchList = new List<Touch>();
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return mouse; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }

		public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && fireDown; }
		public static bool GetButtonUp(string buttonName) { return buttonName == "Fire1" && fireUp; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

		// Host side: a press or release at a screen point, given as Fire1 with the mouse and as a touch.
		public static void Press(Vector2 point, bool release)
		{
			mouse = point;
			fireDown = !release;
			fireUp = release;
			touchList.Add(new Touch { phase = release ? TouchPhase.Ended : TouchPhase.Began, position = point });
		}

		public static void Key(KeyCode key, bool release)
		{
			if (release) { held.Remove(key); up.Add(key); } else { held.Add(key); down.Add(key); }
		}

		internal static void EndFrame()
		{
			fireDown = fireUp = false;
			touchList.Clear();
			down.Clear();
			up.Clear();
		}

		internal static void Clear()
		{
			EndFrame();
			held.Clear();
		}
	}
}
