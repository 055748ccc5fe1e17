// A stand-in for the Unity engine: input and the screen. The host feeds the input (Press,
// Release, MoveMouse, SetTouches); what is fed holds for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape, L, P, S }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>();
		static readonly HashSet<string> down = new HashSet<string>();
		static readonly HashSet<string> up = new HashSet<string>();
		static Touch[] touches = new Touch[0];
		static Vector2 mouseDelta;
		const string Mouse = "mouse 0";

		public static Vector3 mousePosition { get; private set; }
		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetKeyUp(string name) { return up.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(Name(key)); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down.Contains(Mouse); }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up.Contains(Mouse); }
		public static bool GetMouseButton(int button) { return button == 0 && held.Contains(Mouse); }

		// The mouse axes follow the pointer, a tenth of a unit a pixel, as Unity's default settings.
		public static float GetAxis(string axis)
		{
			if (axis == "Mouse X") return mouseDelta.x * 0.1f;
			if (axis == "Mouse Y") return mouseDelta.y * 0.1f;
			return 0;
		}

		static string Name(KeyCode key) { return key.ToString().ToLowerInvariant(); }

		// Host calls. A key name is Unity's ("space", "escape", "p"); the left mouse button is "mouse 0".
		public static void Press(string name) { held.Add(name); down.Add(name); }
		public static void Release(string name) { held.Remove(name); up.Add(name); }
		public static void PressMouse() { Press(Mouse); }
		public static void ReleaseMouse() { Release(Mouse); }

		// Moves the pointer to a screen point, origin bottom-left.
		public static void MoveMouse(Vector2 position)
		{
			mouseDelta += position - (Vector2)mousePosition;
			mousePosition = position;
		}

		public static void SetTouches(params Touch[] fingers) { touches = fingers; }

		internal static void Clear() { held.Clear(); mousePosition = Vector3.zero; EndFrame(); }

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			mouseDelta = Vector2.zero;
			touches = new Touch[0];
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 800;
		public static int height { get; private set; } = 600;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}
}
