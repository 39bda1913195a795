// Stand-in for the game engine's (UnityEngine 4.x) immediate GUI: GUI, GUILayout, GUISkin,
// GUIStyle and TextAnchor. Nothing is drawn: each control of the pass is kept for the host
// (Engine.Drawn), and the host's pending click goes to the first control whose rect holds it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle label = new GUIStyle();
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		/// <summary>
		/// "Label" is the label style; any other name gets a style of its own.
		/// </summary>
		public GUIStyle GetStyle(string styleName)
		{
			if (styleName == "Label") return label;
			GUIStyle style;
			if (!styles.TryGetValue(styleName, out style)) styles[styleName] = style = new GUIStyle();
			return style;
		}
	}

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin current;
		static List<DrawnControl> pass = new List<DrawnControl>();
		static Vector2? click;
		static int fieldIndex;
		static int focusedField = -1;
		internal static Vector2? pendingClick;
		internal static string pendingText;

		/// <summary>
		/// Null means the default skin, so GUI.skin.label never fails.
		/// </summary>
		public static GUISkin skin { get { return current ?? defaultSkin; } set { current = value; } }

		public static Color color = Color.white;

		internal static void Reset()
		{
			current = null;
			color = Color.white;
			pass = new List<DrawnControl>();
			click = null;
			pendingClick = null;
			pendingText = null;
			focusedField = -1;
		}

		internal static void BeginPass()
		{
			pass = new List<DrawnControl>();
			click = pendingClick;
			pendingClick = null;
			fieldIndex = 0;
		}

		internal static void BeginScript()
		{
			current = null;
			color = Color.white;
			GUILayout.areaOrigin = Vector2Zero;
		}

		internal static List<DrawnControl> EndPass()
		{
			if (click != null) focusedField = -1;
			click = null;
			pendingText = null;
			return pass;
		}

		static readonly Vector2 Vector2Zero = new Vector2(0, 0);

		/// <summary>
		/// An alpha above 1 is drawn fully opaque.
		/// </summary>
		static void Draw(string kind, Rect position, string text)
		{
			Color drawnColor = color;
			drawnColor.a = Mathf.Min(drawnColor.a, 1);
			pass.Add(new DrawnControl { kind = kind, rect = position, text = text, color = drawnColor });
		}

		static bool Clicked(Rect position) { return click != null && position.Contains(click.Value); }

		/// <summary>
		/// A control that acts on the click takes it, and the text field focus goes.
		/// </summary>
		static bool Take(Rect position)
		{
			if (!Clicked(position)) return false;
			click = null;
			focusedField = -1;
			return true;
		}

		static string NameOf(Texture image) { return image == null ? "" : image.name; }

		public static void Label(Rect position, string text) { Draw("Label", position, text); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text); }
		public static void Box(Rect position, string text) { Draw("Box", position, text); }
		public static void DrawTexture(Rect position, Texture image) { Draw("Texture", position, NameOf(image)); }

		public static bool Button(Rect position, string text)
		{
			Draw("Button", position, text);
			return Take(position);
		}

		public static bool Button(Rect position, Texture image) { return Button(position, NameOf(image)); }

		/// <summary>
		/// A click takes the value at its x, clamped to the slider's range.
		/// </summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Draw("Slider", position, value.ToString());
			Vector2? point = click;
			if (!Take(position)) return value;
			float at = leftValue + (point.Value.x - position.x) / position.width * (rightValue - leftValue);
			return System.Math.Clamp(at, System.Math.Min(leftValue, rightValue), System.Math.Max(leftValue, rightValue));
		}

		/// <summary>
		/// A click gives the field focus; the focused field then returns the host's typed text.
		/// </summary>
		public static string TextField(Rect position, string text)
		{
			int id = fieldIndex++;
			if (Clicked(position))
			{
				click = null;
				focusedField = id;
			}
			else if (id == focusedField && pendingText != null)
			{
				text = pendingText;
				pendingText = null;
			}
			Draw("TextField", position, text);
			return text;
		}
	}

	/// <summary>
	/// Lays buttons out in an area, left to right inside a horizontal group, otherwise top to
	/// bottom.
	/// </summary>
	public static class GUILayout
	{
		internal static Vector2 areaOrigin;
		static Vector2 cursor;
		static bool horizontal;

		public static void BeginArea(Rect screenRect)
		{
			areaOrigin = new Vector2(screenRect.x, screenRect.y);
			cursor = areaOrigin;
		}

		public static void EndArea() { areaOrigin = new Vector2(0, 0); }
		public static void BeginHorizontal() { horizontal = true; }

		public static void EndHorizontal()
		{
			horizontal = false;
			cursor = new Vector2(areaOrigin.x, cursor.y + 34);
		}

		public static bool Button(string text)
		{
			Rect position = new Rect(cursor.x, cursor.y, 20 + 9 * text.Length, 30);
			if (horizontal) cursor.x += position.width + 4;
			else cursor.y += position.height + 4;
			return GUI.Button(position, text);
		}
	}
}
