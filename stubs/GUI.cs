// Stand-in for the engine's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUIContent, GUISkin,
// GUIUtility). Nothing is rendered: each OnGUI pass records what it draws in GUI.drawn, with rects
// in screen GUI coordinates (origin top-left), and a click the host queued is given to the first
// button whose rect holds it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight
	}

	public enum ScaleMode
	{
		StretchToFill, ScaleAndCrop, ScaleToFit
	}

	public class GUI
	{
		/// One thing drawn in the last OnGUI pass; kind is "label", "button", "texture" or "box".
		public class Drawn
		{
			public string kind;
			public string text;
			public Rect rect;
			public Texture image;
			/// GUI.color when it was drawn (its alpha is how visible it is).
			public Color color;
		}

		public static List<Drawn> drawn = new List<Drawn>();

		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static int depth;
		public static GUISkin skin = new GUISkin();

		static Vector2? _queuedClick, _click;
		static Stack<Vector2> _groups = new Stack<Vector2>();

		/// For the host: a click at guiPoint (GUI coordinates) for the next OnGUI pass.
		public static void QueueClick(Vector2 guiPoint)
		{
			_queuedClick = guiPoint;
		}

		/// For the frame loop, at the start of each OnGUI pass: clears the record, takes the queued
		/// click and resets the GUI state.
		public static void BeginPass()
		{
			drawn.Clear();
			_click = _queuedClick;
			_queuedClick = null;
			ResetState();
		}

		/// For the frame loop (and BeginPass): as in the engine, each behaviour's OnGUI starts with
		/// the identity matrix, white colour, the default skin and no open groups.
		public static void ResetState()
		{
			matrix = Matrix4x4.identity;
			color = Color.white;
			skin = new GUISkin();
			_groups.Clear();
			GUILayout.ResetLayout();
		}

		/// A point in the open group moved out of it (before the matrix).
		internal static Vector2 Unclip(Vector2 p)
		{
			return _groups.Count > 0 ? p + _groups.Peek() : p;
		}

		/// The rect in screen GUI coordinates: moved by the open groups, then through the matrix.
		static Rect ToScreen(Rect r)
		{
			r.position = Unclip(r.position);
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.xMin, r.yMin, 0f)), b = matrix.MultiplyPoint3x4(new Vector3(r.xMax, r.yMin, 0f));
			Vector3 c = matrix.MultiplyPoint3x4(new Vector3(r.xMin, r.yMax, 0f)), d = matrix.MultiplyPoint3x4(new Vector3(r.xMax, r.yMax, 0f));
			float xMin = Mathf.Min(Mathf.Min(a.x, b.x), Mathf.Min(c.x, d.x)), yMin = Mathf.Min(Mathf.Min(a.y, b.y), Mathf.Min(c.y, d.y));
			float xMax = Mathf.Max(Mathf.Max(a.x, b.x), Mathf.Max(c.x, d.x)), yMax = Mathf.Max(Mathf.Max(a.y, b.y), Mathf.Max(c.y, d.y));
			return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
		}

		internal static Rect Record(string kind, Rect position, string text, Texture image)
		{
			Rect r = ToScreen(position);
			drawn.Add(new Drawn { kind = kind, text = text, rect = r, image = image, color = color });
			return r;
		}

		/// Records a button and answers whether the queued click falls in it (using the click up).
		internal static bool RecordButton(Rect position, string text, Texture image)
		{
			Rect r = Record("button", position, text, image);
			if (_click.HasValue && r.Contains(_click.Value))
			{
				_click = null;
				return true;
			}
			return false;
		}

		public static void Label(Rect position, string text, GUIStyle style) { Record("label", position, text, null); }
		public static void Label(Rect position, Texture image) { Record("label", position, null, image); }

		public static void Box(Rect position, string text, GUIStyle style) { Record("box", position, text, null); }

		public static bool Button(Rect position, string text, GUIStyle style) { return RecordButton(position, text, null); }
		public static bool Button(Rect position, Texture image) { return RecordButton(position, null, image); }

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("texture", position, null, image);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			Record("texture", position, null, image);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect, Color color, float borderWidth, float borderRadius)
		{
			Record("texture", position, null, image);
		}

		/// Later rects are relative to the group's corner until EndGroup.
		public static void BeginGroup(Rect position)
		{
			Vector2 offset = _groups.Count > 0 ? _groups.Peek() : new Vector2(0f, 0f);
			_groups.Push(offset + position.position);
		}

		public static void EndGroup()
		{
			_groups.Pop();
		}
	}

	public class GUILayoutOption
	{
		internal float width = -1f, height = -1f;
	}

	/// Automatic layout, plain: areas and groups stack their elements' rects down (vertical) or
	/// across (horizontal), each element sized by its options or its style's CalcSize.
	public static class GUILayout
	{
		class Group
		{
			public bool horizontal;
			public Vector2 start, cursor;
			public float across;
		}

		static Stack<Group> _layout = new Stack<Group>();

		internal static void ResetLayout()
		{
			_layout.Clear();
		}

		static Group Begin(bool horizontal, Vector2 start)
		{
			Group g = new Group { horizontal = horizontal, start = start, cursor = start };
			_layout.Push(g);
			return g;
		}

		/// The next rect of the current group, width by height; the group's cursor moves past it.
		static Rect Next(float width, float height)
		{
			if (_layout.Count == 0)
				Begin(false, new Vector2(0f, 0f));
			Group g = _layout.Peek();
			Rect r = new Rect(g.cursor.x, g.cursor.y, width, height);
			if (g.horizontal)
			{
				g.cursor.x += width;
				g.across = Mathf.Max(g.across, height);
			}
			else
			{
				g.cursor.y += height;
				g.across = Mathf.Max(g.across, width);
			}
			return r;
		}

		static Rect Next(GUIContent content, GUIStyle style, GUILayoutOption[] options)
		{
			Vector2 size = (style ?? GUI.skin.label).CalcSize(content);
			foreach (GUILayoutOption o in options)
			{
				if (o.width >= 0f)
					size.x = o.width;
				if (o.height >= 0f)
					size.y = o.height;
			}
			return Next(size.x, size.y);
		}

		public static GUILayoutOption Width(float width) { return new GUILayoutOption { width = width }; }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption { height = height }; }

		public static void BeginArea(Rect screenRect)
		{
			Begin(false, screenRect.position);
		}

		public static void EndArea()
		{
			_layout.Pop();
		}

		public static void BeginHorizontal()
		{
			Group parent = _layout.Count > 0 ? _layout.Peek() : Begin(false, new Vector2(0f, 0f));
			Begin(true, parent.cursor);
		}

		public static void BeginVertical()
		{
			Group parent = _layout.Count > 0 ? _layout.Peek() : Begin(false, new Vector2(0f, 0f));
			Begin(false, parent.cursor);
		}

		/// Closes a horizontal or vertical group; its whole extent takes one place in its parent.
		static void End()
		{
			Group g = _layout.Pop();
			Vector2 used = g.cursor - g.start;
			Next(g.horizontal ? used.x : g.across, g.horizontal ? g.across : used.y);
		}

		public static void EndHorizontal() { End(); }
		public static void EndVertical() { End(); }

		/// Empty space along the current group's direction.
		public static void Space(float pixels)
		{
			Group g = _layout.Count > 0 ? _layout.Peek() : null;
			if (g != null && g.horizontal)
				Next(pixels, 0f);
			else
				Next(0f, pixels);
		}

		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			GUI.Record("label", Next(new GUIContent(text), style, options), text, null);
		}

		public static void Box(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			GUI.Record("box", Next(new GUIContent(text), style, options), text, null);
		}
	}

	public class GUIContent
	{
		public string text;

		public GUIContent(string text)
		{
			this.text = text;
		}
	}

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		/// The size a font size of 0 stands for (the font's own size).
		const int defaultFontSize = 12;

		public string name = "";
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public TextAnchor alignment;
		public float fixedWidth, fixedHeight;

		public GUIStyle()
		{
		}

		/// A copy; its state is a copy too, so changing it leaves the original alone.
		public GUIStyle(GUIStyle other)
		{
			name = other.name;
			normal = new GUIStyleState { textColor = other.normal.textColor };
			fontSize = other.fontSize;
			alignment = other.alignment;
			fixedWidth = other.fixedWidth;
			fixedHeight = other.fixedHeight;
		}

		/// A style named by a string is looked up in the current skin.
		public static implicit operator GUIStyle(string name)
		{
			return GUI.skin.GetStyle(name);
		}

		/// Size of the text without wrapping: half the font size a character of its longest line,
		/// 1.2 font sizes a line; a fixed width or height wins.
		public Vector2 CalcSize(GUIContent content)
		{
			float size = fontSize > 0 ? fontSize : defaultFontSize;
			string[] lines = (content.text ?? "").Split('\n');
			int longest = 0;
			foreach (string line in lines)
				longest = Mathf.Max(longest, line.Length);
			float w = longest * size * 0.5f, h = string.IsNullOrEmpty(content.text) ? 0f : lines.Length * size * 1.2f;
			return new Vector2(fixedWidth > 0f ? fixedWidth : w, fixedHeight > 0f ? fixedHeight : h);
		}
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle { name = "label" };
		public GUIStyle box = new GUIStyle { name = "box" };

		/// The skin's style of that name, or a new plain one named so.
		public GUIStyle GetStyle(string name)
		{
			foreach (GUIStyle s in new[] { label, box })
				if (string.Equals(s.name, name, System.StringComparison.OrdinalIgnoreCase))
					return s;
			return new GUIStyle { name = name };
		}
	}

	public static class GUIUtility
	{
		/// Scales what is drawn next by scale around pivot (a GUI point in the open group).
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot)
		{
			Vector3 p = GUI.Unclip(pivot);
			GUI.matrix = Matrix4x4.TRS(p, Quaternion.identity, new Vector3(scale.x, scale.y, 1f)) * Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
