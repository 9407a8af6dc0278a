// Stand-in for the Unity 4 engine: Time, Screen and Input. The host sets the keys, the mouse and the
// touches before each frame; the engine tells which went down or up since the frame before.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime { get; private set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float time { get { return (float)timeAsDouble; } }
		internal static double timeAsDouble;

		internal static void Step()
		{
			deltaTime = timeScale / 60f;
			timeAsDouble += deltaTime;
		}

		internal static void Reset()
		{
			timeScale = 1;
			timeAsDouble = 0;
			deltaTime = 0;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum KeyCode { A, D, F, Q, S, W, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		/// <summary>In screen pixels from the bottom left.</summary>
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();
		static readonly bool[] mouse = new bool[3], lastMouse = new bool[3];

		/// <summary>In screen pixels from the bottom left.</summary>
		public static Vector3 mousePosition { get; set; }
		public static Touch[] touches { get; set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		/// <summary>A key or button set down again after a release counts as a new press, even with no frame between.</summary>
		public static void SetKey(KeyCode key, bool down)
		{
			if (down && keys.Add(key)) lastKeys.Remove(key);
			if (!down) keys.Remove(key);
		}

		public static void SetMouseButton(int button, bool down)
		{
			if (down && !mouse[button]) lastMouse[button] = false;
			mouse[button] = down;
		}

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !lastKeys.Contains(key); }
		public static bool GetMouseButton(int button) { return mouse[button]; }
		public static bool GetMouseButtonDown(int button) { return mouse[button] && !lastMouse[button]; }
		public static bool GetMouseButtonUp(int button) { return !mouse[button] && lastMouse[button]; }

		/// <summary>Any key or mouse button held.</summary>
		public static bool anyKey { get { return keys.Count > 0 || mouse.Contains(true); } }
		public static bool anyKeyDown { get { return keys.Except(lastKeys).Any() || Enumerable.Range(0, 3).Any(GetMouseButtonDown); } }

		internal static void EndFrame()
		{
			lastKeys = new HashSet<KeyCode>(keys);
			mouse.CopyTo(lastMouse, 0);
		}

		internal static void Reset()
		{
			keys.Clear();
			lastKeys.Clear();
			System.Array.Clear(mouse);
			System.Array.Clear(lastMouse);
			touches = new Touch[0];
			mousePosition = Vector3.zero;
		}
	}
}
