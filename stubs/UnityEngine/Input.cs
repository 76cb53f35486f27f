// Stand-in for the Unity engine (not Unity's code): mouse button 0, touches and keys, set by the
// host through Player for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static Vector3 nextPosition;
		internal static bool nextHeld;
		internal static List<KeyCode> nextKeys = new List<KeyCode>();
		internal static Touch[] nextTouches = new Touch[0];
		static Vector3 position, lastPosition;
		static bool held, wasHeld;
		static List<KeyCode> keys = new List<KeyCode>();
		static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition { get { return position; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }

		/// <summary>"Mouse X" and "Mouse Y": the mouse movement of this frame, in pixels.</summary>
		public static float GetAxis(string axisName)
		{
			// Unity scales these axes by the Input Manager sensitivity; this stub returns the raw
			// difference.
			if (axisName == "Mouse X") return position.x - lastPosition.x;
			if (axisName == "Mouse Y") return position.y - lastPosition.y;
			return 0f;
		}

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		internal static void Latch()
		{
			wasHeld = held;
			held = nextHeld;
			lastPosition = position;
			position = nextPosition;
			keys = nextKeys;
			nextKeys = new List<KeyCode>();
			touches = nextTouches;
			nextTouches = new Touch[0];
		}

		internal static void Reset()
		{
			nextHeld = held = wasHeld = false;
			nextPosition = position = lastPosition = Vector3.zero;
			nextKeys = new List<KeyCode>();
			keys = new List<KeyCode>();
			nextTouches = touches = new Touch[0];
		}
	}
}
