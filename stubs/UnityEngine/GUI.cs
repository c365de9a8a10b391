// Stand-in of the Unity 4 engine: immediate-mode GUI, GUI textures and gizmos. Nothing is rendered:
// each control records what it drew, and that list is the stand-in's screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>One control, texture or gizmo drawn in a frame.</summary>
	public class Drawn
	{
		public string kind, text, style;
		public Rect rect;
		public Vector3 from, to;
		public Color color;

		public override string ToString ()
		{
			if (kind == "cube" || kind == "line") return kind + " " + from + " " + to;
			return kind + " " + rect + " \"" + text + "\"" + (style == null ? string.Empty : " [" + style + "]");
		}
	}

	public class Font : Object { }

	public class GUIStyle
	{
		public string name = string.Empty;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
		public Font font;
	}

	public static class GUI
	{
		internal static GUISkin defaultSkin = new GUISkin ();
		public static GUISkin skin = defaultSkin;
		public static Color backgroundColor = Color.white;
		static Rect? focus;

		internal static void Reset ()
		{
			defaultSkin = new GUISkin ();
			skin = defaultSkin;
			backgroundColor = Color.white;
			focus = null;
		}

		internal static void Record (string kind, Rect rect, string text, GUIStyle style)
		{
			Engine.Drawn.Add (new Drawn { kind = kind, rect = rect, text = text, style = style == null ? null : style.name });
		}

		// A click inside the rect this frame is taken by the first control under it.
		static bool Clicked (Rect rect)
		{
			if (Input.click == null || !rect.Contains (Input.click.Value)) return false;
			Input.click = null;
			return true;
		}

		public static bool Button (Rect position, string text) { return Button (position, text, null); }
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Record ("button", position, text, style);
			return Clicked (position);
		}
		public static bool Button (Rect position, Texture image)
		{
			Record ("button", position, image == null ? string.Empty : image.name, null);
			return Clicked (position);
		}

		public static void Box (Rect position, string text) { Record ("box", position, text, null); }
		public static void Box (Rect position, string text, GUIStyle style) { Record ("box", position, text, style); }
		public static void Label (Rect position, string text) { Record ("label", position, text, null); }
		public static void DrawTexture (Rect position, Texture image) { Record ("texture", position, image.name, null); }

		/// <summary>A click on the slider moves the thumb under it.</summary>
		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue)
		{
			Vector2? at = Input.click;
			if (Clicked (position)) value = leftValue + (at.Value.x - position.x) / position.width * (rightValue - leftValue);
			Record ("slider", position, value + string.Empty, null);
			return value;
		}

		/// <summary>A clicked field takes the focus and then the text typed (backspace deletes).</summary>
		public static string TextField (Rect position, string text)
		{
			if (Clicked (position)) focus = position;
			if (focus.Equals (position))
				foreach (char ch in Input.inputString)
					text = ch == '\b' ? text.Substring (0, Math.Max (0, text.Length - 1)) : text + ch;
			Record ("textfield", position, text, null);
			return text;
		}
	}

	public static class GUILayout
	{
		public static void Label (string text) { GUI.Record ("label", new Rect (), text, null); }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		/// <summary>The inset, moved by the object's position times the screen size.</summary>
		public bool HitTest (Vector3 screenPosition)
		{
			Rect r = pixelInset;
			r.x += transform.position.x * Screen.width;
			r.y += transform.position.y * Screen.height;
			return r.Contains (screenPosition);
		}
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static void DrawCube (Vector3 center, Vector3 size) { Engine.Drawn.Add (new Drawn { kind = "cube", from = center, to = size, color = color }); }
		public static void DrawLine (Vector3 from, Vector3 to) { Engine.Drawn.Add (new Drawn { kind = "line", from = from, to = to, color = color }); }
	}
}
