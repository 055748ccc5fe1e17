// A stand-in for the Unity engine: immediate-mode GUI. Nothing is drawn; each element is recorded
// for the host to print, and a button answers true on the frame a click that began on it is
// released inside it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		public override string ToString() { return $"({x:0},{y:0} {width:0}x{height:0})"; }
	}

	public class Texture2D : Object
	{
		public int width { get; private set; }
		public int height { get; private set; }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	}

	/// <summary>
	/// GUISkin holds nothing in this stub, unlike Unity's, which carries styles and a font, so
	/// assigning a skin changes no output.
	/// </summary>
	public class GUISkin : Object { }

	public static class GUI
	{
		public struct Element
		{
			public string kind;
			public Rect rect;
			public string content;
			public override string ToString() { return $"{kind} {rect} {content}"; }
		}

		internal static readonly List<Element> drawn = new List<Element>();
		static Rect? pressed;
		static bool used;

		public static GUISkin skin;
		public static Color color = Color.white;

		internal static void BeginFrame()
		{
			drawn.Clear();
			used = false;
			if (Input.GetMouseButtonDown(0)) pressed = null;
		}

		static string Show(Texture2D image) { return image ? "texture:" + image.name : "texture:none"; }

		public static bool Button(Rect position, Texture2D image) { return Button(position, Show(image)); }

		public static bool Button(Rect position, string text)
		{
			drawn.Add(new Element { kind = "Button", rect = position, content = text });
			var pointer = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			if (used || !position.Contains(pointer)) return false;
			if (Input.GetMouseButtonDown(0)) pressed = position;
			if (!Input.GetMouseButtonUp(0) || !pressed.Equals(position)) return false;
			used = true;
			return true;
		}

		public static void Label(Rect position, Texture2D image) { drawn.Add(new Element { kind = "Label", rect = position, content = Show(image) }); }
		public static void Label(Rect position, string text) { drawn.Add(new Element { kind = "Label", rect = position, content = text }); }
		/// <summary>
		/// The style is ignored here, while Unity's GUI.Label draws the text with that style's font
		/// size, alignment and colour; the Box overload below drops its style the same way.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
		public static void Box(Rect position, string text) { drawn.Add(new Element { kind = "Box", rect = position, content = text }); }
		public static void Box(Rect position, string text, GUIStyle style) { Box(position, text); }
	}
}
