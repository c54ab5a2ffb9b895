// Stand-in for the Unity engine: immediate-mode GUI. Controls are recorded for the screen listing and
// answer a click (left button down this frame) inside their rect. GUILayout stacks controls in
// vertical groups and sets them side by side in horizontal ones, with fixed default sizes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class GUIStyle
	{
		/// <summary>
		/// Unlike Unity, which looks the named style up in the current skin, the string is ignored
		/// here and every style is blank, so no style argument changes anything in this stub.
		/// </summary>
		public static implicit operator GUIStyle(string name) { return new GUIStyle(); }
	}
	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle(), button = new GUIStyle(), label = new GUIStyle(), toggle = new GUIStyle();
	}

	/// <summary>A text on screen, placed by its transform's x and y in viewport space.</summary>
	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static bool changed, enabled = true;
		public static Color color = Color.white;
		public static int depth;
		internal static List<string> drawn = new List<string>();
		static bool clickUsed;

		internal static void Reset() { skin = new GUISkin(); changed = false; enabled = true; color = Color.white; drawn = new List<string>(); }
		internal static void BeginFrame() { drawn = new List<string>(); clickUsed = false; GUILayout.Begin(); }
		internal static void BeginCall() { changed = false; GUILayout.Begin(); }

		internal static string Name(object content)
		{
			Object o = content as Object;
			return o != null ? "[" + o.name + "]" : "\"" + (content + "").Replace("\n", "\\n") + "\"";
		}
		/// <summary>Records a control; true when this frame's click falls inside it.</summary>
		internal static bool Control(string kind, object content, Rect r, string value = null)
		{
			drawn.Add(kind + " " + Name(content) + " " + r + (value == null ? "" : " = " + value));
			// Labels, boxes and textures only draw: a click goes through them to the controls.
			if (kind == "Label" || kind == "Box" || kind == "Texture") return false;
			// A control answers on the frame the left button goes down, while a Unity button
			// answers when the button is released over it.
			if (!enabled || clickUsed || !Input.GetMouseButtonDown(0)) return false;
			Vector3 m = Input.mousePosition;
			if (!r.Contains(new Vector2(m.x, Screen.height - m.y))) return false;
			clickUsed = true;
			return true;
		}
		internal static float ClickX() { return Input.mousePosition.x; }
		internal static string Text(float f) { return f.ToString("0.###", CultureInfo.InvariantCulture); }

		public static bool Button(Rect r, string text) { return Control("Button", text, r); }
		public static bool Button(Rect r, Texture image) { return Control("Button", image, r); }
		public static bool Button(Rect r, string text, GUIStyle style) { return Control("Button", text, r); }
		public static void Label(Rect r, string text) { Control("Label", text, r); }
		public static void Label(Rect r, Texture image) { Control("Label", image, r); }
		public static void Label(Rect r, string text, GUIStyle style) { Control("Label", text, r); }
		public static void Box(Rect r, string text) { Control("Box", text, r); }
		public static void DrawTexture(Rect r, Texture image) { Control("Texture", image, r); }

		internal static bool Toggle(Rect r, bool value, object content)
		{
			if (Control("Toggle", content, r, value ? "on" : "off")) { changed = true; return !value; }
			return value;
		}
		internal static float Slider(Rect r, float value, float left, float right)
		{
			if (!Control("Slider", "", r, Text(value))) return value;
			changed = true;
			return left + Mathf.Clamp01((ClickX() - r.x) / r.width) * (right - left);
		}
		internal static int Grid(Rect r, int selected, object[] cells, int columns)
		{
			int rows = (cells.Length + columns - 1) / Math.Max(1, columns);
			float w = r.width / columns, h = r.height / Math.Max(1, rows);
			int picked = selected;
			for (int i = 0; i < cells.Length; i++)
				if (Control(i == selected ? "Cell*" : "Cell", cells[i], new Rect(r.x + i % columns * w, r.y + i / columns * h, w, h)) && i != selected)
				{ picked = i; changed = true; }
			return picked;
		}
	}

	public class GUILayoutOption { internal float width; }

	public static class GUILayout
	{
		const float Line = 20f, Cell = 100f;
		class Group { public float x, y, cursor, across; public bool horizontal; public float? width; }
		static Stack<Group> groups = new Stack<Group>();

		internal static void Begin() { groups.Clear(); groups.Push(new Group()); }
		static float? Width(GUILayoutOption[] o) { return o.Length > 0 ? o[o.Length - 1].width : (float?)null; }
		static Rect Place(float w, float h)
		{
			Group g = groups.Peek();
			Rect r = g.horizontal ? new Rect(g.x + g.cursor, g.y, w, h) : new Rect(g.x, g.y + g.cursor, w, h);
			g.cursor += g.horizontal ? w : h;
			g.across = Math.Max(g.across, g.horizontal ? h : w);
			return r;
		}
		static Rect Next(GUILayoutOption[] o, float h = Line) { return Place(Width(o) ?? Cell, h); }
		static void BeginGroup(bool horizontal, GUILayoutOption[] o)
		{
			Group p = groups.Peek();
			groups.Push(new Group { horizontal = horizontal, x = p.horizontal ? p.x + p.cursor : p.x, y = p.horizontal ? p.y : p.y + p.cursor, width = Width(o) });
		}
		static void EndGroup()
		{
			if (groups.Count < 2) return;
			Group g = groups.Pop();
			float w = g.width ?? (g.horizontal ? g.cursor : g.across), h = g.horizontal ? g.across : g.cursor;
			Place(w, h);
		}

		public static GUILayoutOption Width(float w) { return new GUILayoutOption { width = w }; }
		public static void BeginHorizontal(params GUILayoutOption[] o) { BeginGroup(true, o); }
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] o) { BeginGroup(true, o); }
		public static void EndHorizontal() { EndGroup(); }
		public static void BeginVertical(params GUILayoutOption[] o) { BeginGroup(false, o); }
		public static void BeginVertical(GUIStyle style, params GUILayoutOption[] o) { BeginGroup(false, o); }
		public static void EndVertical() { EndGroup(); }
		/// <summary>
		/// No scrolling happens in this stub: the view is a plain vertical group and the scroll
		/// position comes back unchanged.
		/// </summary>
		public static Vector2 BeginScrollView(Vector2 position, bool alwaysHorizontal, bool alwaysVertical, params GUILayoutOption[] o) { BeginGroup(false, o); return position; }
		public static void EndScrollView() { EndGroup(); }
		public static void Space(float pixels) { Place(groups.Peek().horizontal ? pixels : 0, groups.Peek().horizontal ? 0 : pixels); }
		/// <summary>
		/// An empty body: Unity's FlexibleSpace takes up the free room in its group, and here it
		/// takes none.
		/// </summary>
		public static void FlexibleSpace() { }

		public static void Label(string text, params GUILayoutOption[] o) { GUI.Control("Label", text, Next(o)); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] o) { GUI.Control("Label", text, Next(o)); }
		public static void Label(Texture image, params GUILayoutOption[] o) { GUI.Control("Label", image, Next(o)); }
		public static bool Button(string text, params GUILayoutOption[] o) { return GUI.Control("Button", text, Next(o)); }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] o) { return GUI.Control("Button", text, Next(o)); }
		public static bool Toggle(bool value, string text, params GUILayoutOption[] o) { return GUI.Toggle(Next(o), value, text); }
		public static float HorizontalSlider(float value, float left, float right, params GUILayoutOption[] o) { return GUI.Slider(Next(o), value, left, right); }
		public static string TextArea(string text, params GUILayoutOption[] o) { GUI.Control("TextArea", text, Next(o)); return text; }
		public static int Toolbar(int selected, string[] texts, params GUILayoutOption[] o) { return GUI.Grid(Place(Width(o) ?? Cell * texts.Length, Line), selected, texts, texts.Length); }
		public static int Toolbar(int selected, Texture[] images, params GUILayoutOption[] o) { return GUI.Grid(Place(Width(o) ?? Cell * images.Length, Line), selected, images, images.Length); }
		public static int SelectionGrid(int selected, Texture[] images, int xCount, params GUILayoutOption[] o)
		{
			int rows = (images.Length + xCount - 1) / Math.Max(1, xCount);
			return GUI.Grid(Place(Width(o) ?? Cell * xCount, Line * rows), selected, images, xCount);
		}
		public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] o)
		{
			int rows = (texts.Length + xCount - 1) / Math.Max(1, xCount);
			return GUI.Grid(Place(Width(o) ?? Cell * xCount, Line * rows), selected, texts, xCount);
		}
	}
}
