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

			public override string ToString()
			{
				return kind + " " + rect + (text != null ? " \"" + text + "\"" : "") + (image != null ? " [" + image.name + "]" : "");
			}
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

		/// The rect in screen GUI coordinates: moved by the open groups, then through the matrix.
		static Rect ToScreen(Rect r)
		{
			if (_groups.Count > 0)
			{
				r.x += _groups.Peek().x;
				r.y += _groups.Peek().y;
			}
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.xMin, r.yMin, 0f)), b = matrix.MultiplyPoint3x4(new Vector3(r.xMax, r.yMin, 0f));
			Vector3 c = matrix.MultiplyPoint3x4(new Vector3(r.xMin, r.yMax, 0f)), d = matrix.MultiplyPoint3x4(new Vector3(r.xMax, r.yMax, 0f));
			float xMin = Mathf.Min(Mathf.Min(a.x, b.x), Mathf.Min(c.x, d.x)), yMin = Mathf.Min(Mathf.Min(a.y, b.y), Mathf.Min(c.y, d.y));
			float xMax = Mathf.Max(Mathf.Max(a.x, b.x), Mathf.Max(c.x, d.x)), yMax = Mathf.Max(Mathf.Max(a.y, b.y), Mathf.Max(c.y, d.y));
			return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
		}

		internal static Rect Record(string kind, Rect position, string text, Texture image)
		{
			Rect r = ToScreen(position);
			drawn.Add(new Drawn { kind = kind, text = text, rect = r, image = image });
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

		public static void Label(Rect position, string text) { Record("label", position, text, null); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("label", position, text, null); }
		public static void Label(Rect position, Texture image) { Record("label", position, null, image); }
		public static void Label(Rect position, GUIContent content, GUIStyle style) { Record("label", position, content.text, content.image); }

		public static void Box(Rect position, string text, GUIStyle style) { Record("box", position, text, null); }

		public static bool Button(Rect position, string text) { return RecordButton(position, text, null); }
		public static bool Button(Rect position, string text, GUIStyle style) { return RecordButton(position, text, null); }
		public static bool Button(Rect position, Texture image) { return RecordButton(position, null, image); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return RecordButton(position, null, image); }

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("texture", position, null, image);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend = true, float imageAspect = 0f)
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

		public static void BeginHorizontal(params GUILayoutOption[] options)
		{
			Group parent = _layout.Count > 0 ? _layout.Peek() : Begin(false, new Vector2(0f, 0f));
			Begin(true, parent.cursor);
		}

		public static void BeginVertical(params GUILayoutOption[] options)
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

		public static void Label(string text, params GUILayoutOption[] options)
		{
			GUI.Record("label", Next(new GUIContent(text), GUI.skin.label, options), text, null);
		}

		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			GUI.Record("label", Next(new GUIContent(text), style, options), text, null);
		}

		public static void Box(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			GUI.Record("box", Next(new GUIContent(text), style, options), text, null);
		}

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return GUI.RecordButton(Next(new GUIContent(text), GUI.skin.button, options), text, null);
		}
	}

	public class GUIContent
	{
		public string text = "";
		public Texture image;

		public GUIContent()
		{
		}

		public GUIContent(string text)
		{
			this.text = text;
		}

		public GUIContent(Texture image)
		{
			this.image = image;
		}
	}

	public class GUIStyleState
	{
		public Color textColor = Color.black;
		public Texture2D background;
	}

	public class GUIStyle
	{
		/// The size a font size of 0 stands for (the font's own size).
		const int defaultFontSize = 12;

		public string name = "";
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
		public TextAnchor alignment;
		public bool wordWrap;
		public float fixedWidth, fixedHeight;

		public GUIStyle()
		{
		}

		/// A copy; its states are copies too, so changing them leaves the original alone.
		public GUIStyle(GUIStyle other)
		{
			name = other.name;
			normal = Copy(other.normal);
			hover = Copy(other.hover);
			active = Copy(other.active);
			fontSize = other.fontSize;
			alignment = other.alignment;
			wordWrap = other.wordWrap;
			fixedWidth = other.fixedWidth;
			fixedHeight = other.fixedHeight;
		}

		static GUIStyleState Copy(GUIStyleState s)
		{
			return new GUIStyleState { textColor = s.textColor, background = s.background };
		}

		/// A style named by a string is looked up in the current skin.
		public static implicit operator GUIStyle(string name)
		{
			return GUI.skin.GetStyle(name);
		}

		/// Size of the content on one line: half the font size a character, 1.2 font sizes a line
		/// (an image counts at its own size); a fixed width or height wins.
		public Vector2 CalcSize(GUIContent content)
		{
			float size = fontSize > 0 ? fontSize : defaultFontSize;
			string[] lines = (content.text ?? "").Split('\n');
			int longest = 0;
			foreach (string line in lines)
				longest = Mathf.Max(longest, line.Length);
			float w = longest * size * 0.5f, h = content.text != null && content.text.Length > 0 ? lines.Length * size * 1.2f : 0f;
			if (content.image != null)
			{
				w += content.image.width;
				h = Mathf.Max(h, content.image.height);
			}
			return new Vector2(fixedWidth > 0f ? fixedWidth : w, fixedHeight > 0f ? fixedHeight : h);
		}
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle { name = "label" };
		public GUIStyle button = new GUIStyle { name = "button", alignment = TextAnchor.MiddleCenter };
		public GUIStyle box = new GUIStyle { name = "box", alignment = TextAnchor.UpperCenter };

		/// The skin's style of that name, or a new plain one named so.
		public GUIStyle GetStyle(string name)
		{
			foreach (GUIStyle s in new[] { label, button, box })
				if (string.Equals(s.name, name, System.StringComparison.OrdinalIgnoreCase))
					return s;
			return new GUIStyle { name = name };
		}
	}

	public static class GUIUtility
	{
		/// Scales what is drawn next by scale around pivot (a GUI point).
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot)
		{
			Vector3 p = new Vector3(pivot.x, pivot.y, 0f);
			GUI.matrix = Matrix4x4.TRS(p, Quaternion.identity, new Vector3(scale.x, scale.y, 1f)) * Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
