// Stand-in of the Unity 4 engine: input, set by the host for the next frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27, A = 97, C = 99, D = 100, E = 101, F = 102, I = 105, R = 114, S = 115, T = 116, W = 119, JoystickButton2 = 332, JoystickButton3 = 333, JoystickButton5 = 335 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode> (), down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();
		static HashSet<int> buttons = new HashSet<int> ();
		static List<Touch> touchList = new List<Touch> ();
		static Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static Vector2? click;
		public static string inputString = string.Empty;

		internal static void Reset ()
		{
			held.Clear ();
			down.Clear ();
			up.Clear ();
			buttons.Clear ();
			touchList.Clear ();
			axes.Clear ();
			click = null;
			inputString = string.Empty;
		}

		// The host's part: what the player does before the next frame.
		public static void Press (KeyCode key) { held.Add (key); down.Add (key); }
		public static void Release (KeyCode key) { held.Remove (key); up.Add (key); }
		public static void Type (string text) { inputString += text; }
		public static void SetAxis (string axis, float value) { axes [axis] = value; }
		/// <summary>A left click at a GUI point (origin top left) for the next frame.</summary>
		public static void Click (float x, float y) { click = new Vector2 (x, y); }
		public static void HoldMouse (int button, bool pressed) { if (pressed) buttons.Add (button); else buttons.Remove (button); }
		/// <summary>A finger put down at a screen point (origin bottom left); it stays until Lift.</summary>
		public static void Touch (int finger, Vector2 position)
		{
			touchList.Add (new Touch { fingerId = finger, position = position, phase = TouchPhase.Began });
		}
		public static void MoveTouch (int finger, Vector2 position)
		{
			int i = touchList.FindIndex (t => t.fingerId == finger);
			Touch touch = touchList [i];
			touch.deltaPosition = position - touch.position;
			touch.position = position;
			touch.phase = TouchPhase.Moved;
			touchList [i] = touch;
		}
		public static void Lift (int finger)
		{
			int i = touchList.FindIndex (t => t.fingerId == finger);
			Touch touch = touchList [i];
			touch.phase = TouchPhase.Ended;
			touchList [i] = touch;
		}

		internal static void EndFrame ()
		{
			down.Clear ();
			up.Clear ();
			click = null;
			inputString = string.Empty;
			touchList.RemoveAll (t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < touchList.Count; i++)
				touchList [i] = new Touch { fingerId = touchList [i].fingerId, position = touchList [i].position, phase = TouchPhase.Stationary };
		}

		public static bool GetKey (KeyCode key) { return held.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return up.Contains (key); }
		public static bool GetMouseButton (int button) { return buttons.Contains (button); }
		/// <summary>
		/// An axis that was never set gives 0 here, whatever its name, where Unity throws an
		/// ArgumentException for a name not defined in its input settings.
		/// </summary>
		public static float GetAxis (string axisName) { float v; return axes.TryGetValue (axisName, out v) ? v : 0; }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch (int index) { return touchList [index]; }
	}
}
