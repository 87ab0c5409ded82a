// Stand-in for Unity's engine API (immediate-mode GUI): records every control drawn with its screen rect and hands the host's click to the first control under it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GuiControl
	{
		public string Kind;
		public Rect Rect;
		public string Text;
	}

	public enum TextAnchor
	{
		MiddleLeft,
		MiddleCenter,
		MiddleRight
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

		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			fontSize = other.fontSize;
			alignment = other.alignment;
			normal.textColor = other.normal.textColor;
		}

		public static implicit operator GUIStyle(string name)
		{
			// Every style name gives the skin's label style, where Unity looks the name up among
			// the skin's styles.
			return GUI.skin.label;
		}

		public Vector2 CalcSize(GUIContent content)
		{
			string[] lines = (content.text ?? "").Split('\n');
			int chars = 0;
			foreach (string line in lines)
			{
				chars = Math.Max(chars, line.Length);
			}
			float size = fontSize > 0 ? fontSize : 16;
			// Sizes are estimated from character counts, not the font: with fontSize 0, taken as
			// 16, the text ab, newline, cde measures 28.8 by 38.4.
			return new Vector2(0.6f * size * chars, 1.2f * size * lines.Length);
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

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
		public GUIStyle box = new GUIStyle();
	}

	public sealed class GUILayoutOption
	{
		internal readonly float width;

		internal GUILayoutOption(float width)
		{
			this.width = width;
		}
	}

	public static class GUI
	{
		private sealed class Group
		{
			internal Vector2 offset;
			internal Rect clip;
		}

		internal sealed class Area
		{
			internal float x, y, width, rowHeight;
			internal bool horizontal;
			internal int row, expected, count;
		}

		private static GUISkin defaultSkin = new GUISkin();
		private static GUISkin chosenSkin;
		private static readonly List<Group> groups = new List<Group>();
		internal static readonly List<Area> areas = new List<Area>();
		internal static List<int> rowsNow = new List<int>();
		internal static List<int> rowsBefore = new List<int>();
		internal static List<GuiControl> drawn = new List<GuiControl>();
		internal static Vector2? press;
		internal static Vector2? click;
		private static bool pressTaken;
		private static bool clickTaken;
		private static string hot;
		internal static string typed;
		private static int focus = -1;
		private static int fields;

		public static GUISkin skin
		{
			get { return chosenSkin != null ? chosenSkin : defaultSkin; }
			set { chosenSkin = value; }
		}

		public static Color color { get; set; } = Color.white;

		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		internal static void Reset()
		{
			defaultSkin = new GUISkin();
			focus = -1;
			rowsBefore = new List<int>();
			hot = null;
		}

		internal static void BeginPass()
		{
			drawn = new List<GuiControl>();
			rowsNow = new List<int>();
			fields = 0;
			pressTaken = false;
			clickTaken = false;
			if (press.HasValue)
			{
				hot = null;
			}
		}

		internal static void BeginBehaviour()
		{
			matrix = Matrix4x4.identity;
			chosenSkin = null;
			color = Color.white;
			groups.Clear();
			areas.Clear();
			Area screen = new Area();
			screen.width = Screen.width;
			areas.Add(screen);
		}

		internal static List<GuiControl> EndPass()
		{
			if (click.HasValue && !clickTaken)
			{
				focus = -1;
			}
			press = null;
			click = null;
			typed = null;
			rowsBefore = rowsNow;
			return drawn;
		}

		private static Vector2 Offset
		{
			get { return groups.Count > 0 ? groups[groups.Count - 1].offset : Vector2.zero; }
		}

		private static Rect? Place(Rect r)
		{
			Vector2 offset = Offset;
			Vector3 a = matrix.MultiplyPoint(new Vector3(r.x + offset.x, r.y + offset.y, 0));
			Vector3 b = matrix.MultiplyPoint(new Vector3(r.xMax + offset.x, r.yMax + offset.y, 0));
			float x1 = Math.Min(a.x, b.x), y1 = Math.Min(a.y, b.y), x2 = Math.Max(a.x, b.x), y2 = Math.Max(a.y, b.y);
			if (groups.Count > 0)
			{
				Rect clip = groups[groups.Count - 1].clip;
				x1 = Math.Max(x1, clip.x);
				y1 = Math.Max(y1, clip.y);
				x2 = Math.Min(x2, clip.xMax);
				y2 = Math.Min(y2, clip.yMax);
				if (x2 <= x1 || y2 <= y1)
				{
					return null;
				}
			}
			return new Rect(x1, y1, x2 - x1, y2 - y1);
		}

		internal static Rect? Record(string kind, Rect position, string text)
		{
			Rect? placed = Place(position);
			if (placed.HasValue)
			{
				GuiControl control = new GuiControl();
				control.Kind = kind;
				control.Rect = placed.Value;
				control.Text = text ?? "";
				drawn.Add(control);
			}
			return placed;
		}

		internal static bool Take(Rect? placed)
		{
			if (!placed.HasValue)
			{
				return false;
			}
			GuiControl control = drawn[drawn.Count - 1];
			// Controls are told apart by kind and text, not by Unity's control IDs, so two buttons
			// with the same label count as one for press and release.
			string id = control.Kind + "\n" + control.Text;
			if (press.HasValue && !pressTaken && placed.Value.Contains(press.Value))
			{
				pressTaken = true;
				hot = id;
			}
			if (click.HasValue && !clickTaken && placed.Value.Contains(click.Value))
			{
				clickTaken = true;
				return hot == id;
			}
			return false;
		}

		internal static bool Press(Rect? placed)
		{
			if (Take(placed))
			{
				focus = -1;
				return true;
			}
			return false;
		}

		private static void Push(Vector2 offset, Rect? clip)
		{
			Group g = new Group();
			g.offset = offset;
			g.clip = clip ?? new Rect(0, 0, 0, 0);
			groups.Add(g);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Record("label", position, text);
		}

		public static void Box(Rect position, string text)
		{
			Record("box", position, text);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("texture", position, image == null ? "" : image.name);
		}

		public static bool Button(Rect position, string text, GUIStyle style = null)
		{
			return Press(Record("button", position, text));
		}

		public static bool Button(Rect position, Texture image)
		{
			return Press(Record("button", position, image == null ? "" : image.name));
		}

		public static string TextField(Rect position, string text, GUIStyle style)
		{
			int id = fields++;
			// Typed text replaces the whole value of the focused field, whose focus is its order
			// among this pass's fields.
			if (id == focus && typed != null)
			{
				text = typed;
				typed = null;
			}
			if (Take(Record("field", position, text)))
			{
				focus = id;
			}
			return text;
		}

		public static Rect ModalWindow(int id, Rect clientRect, Action<int> func, string text)
		{
			Push(Offset + new Vector2(clientRect.x, clientRect.y), Record("window", clientRect, text));
			Area inside = new Area();
			inside.width = clientRect.width;
			areas.Add(inside);
			func(id);
			groups.RemoveAt(groups.Count - 1);
			areas.RemoveAt(areas.Count - 1);
			return clientRect;
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			scrollPosition.x = Math.Max(0f, Math.Min(scrollPosition.x, viewRect.width - position.width));
			scrollPosition.y = Math.Max(0f, Math.Min(scrollPosition.y, viewRect.height - position.height));
			Rect? placed = Place(position);
			Push(Offset + new Vector2(position.x - scrollPosition.x - viewRect.x, position.y - scrollPosition.y - viewRect.y), placed);
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			groups.RemoveAt(groups.Count - 1);
		}
	}

	public static class GUILayout
	{
		private static GUI.Area Top
		{
			get { return GUI.areas[GUI.areas.Count - 1]; }
		}

		private static Rect Next(float height)
		{
			GUI.Area a = Top;
			if (!a.horizontal)
			{
				Rect r = new Rect(a.x, a.y, a.width, height);
				a.y += height;
				return r;
			}
			// Unlike Unity's layout pass, a row's cells share its width equally, counted from the
			// same row on the previous pass; on a row's first pass each cell takes the full width.
			float w = a.width / Math.Max(1, a.expected);
			Rect cell = new Rect(a.x + a.count * w, a.y, w, height);
			a.count++;
			a.rowHeight = Math.Max(a.rowHeight, height);
			return cell;
		}

		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption(width);
		}

		public static void Label(string text)
		{
			GUI.Record("label", Next(GUI.skin.label.CalcSize(new GUIContent(text)).y), text);
		}

		public static bool Button(string text)
		{
			return GUI.Press(GUI.Record("button", Next(GUI.skin.button.CalcSize(new GUIContent(text)).y), text));
		}

		public static void Space(float pixels)
		{
			Top.y += pixels;
		}

		/// <summary>
		/// Does nothing, unlike Unity, where it takes up spare room.
		/// </summary>
		public static void FlexibleSpace()
		{
		}

		public static void BeginHorizontal(GUILayoutOption option)
		{
			GUI.Area row = new GUI.Area();
			row.horizontal = true;
			row.x = Top.x;
			row.y = Top.y;
			row.width = option.width;
			row.row = GUI.rowsNow.Count;
			GUI.rowsNow.Add(0);
			row.expected = row.row < GUI.rowsBefore.Count ? GUI.rowsBefore[row.row] : 1;
			GUI.areas.Add(row);
		}

		public static void EndHorizontal()
		{
			GUI.Area row = Top;
			GUI.areas.RemoveAt(GUI.areas.Count - 1);
			GUI.rowsNow[row.row] = row.count;
			Top.y += row.rowHeight;
		}
	}

	public static class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
		{
			Vector3 pivot = new Vector3(pivotPoint.x, pivotPoint.y, 0);
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.identity, new Vector3(scale.x, scale.y, 1)) * Matrix4x4.TRS(-pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
