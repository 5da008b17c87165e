// Stand-in of the Unity engine (the host): immediate-mode GUI. Nothing is drawn: every call made in
// OnGUI is recorded for the frame (kind, rect in screen pixels, text), and buttons answer scripted taps.
// BeginFrame/EndFrame/LastFrame/ResetState are not part of Unity's API: the frame loop, the Player
// and the tests use them.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public enum ScaleMode
	{
		StretchToFill,
		ScaleAndCrop,
		ScaleToFit
	}

	public class GUI
	{
		public sealed class Entry
		{
			public string kind;

			public Rect rect;

			public string text;

			public string image;

			public string style;

			public Color color;

			public int depth;

			public bool enabled;

			public override string ToString()
			{
				string s = this.kind + " [" + GUI.Number(this.rect.x) + "," + GUI.Number(this.rect.y) + "," + GUI.Number(this.rect.width) + "," + GUI.Number(this.rect.height) + "]";
				if (!string.IsNullOrEmpty(this.text))
				{
					s += " \"" + this.text.Replace("\n", "\\n") + "\"";
				}
				if (!string.IsNullOrEmpty(this.image))
				{
					s += " <" + this.image + ">";
				}
				return s;
			}
		}

		struct Clip
		{
			internal Vector2 offset;

			internal Rect screenRect;

			internal bool clipped;
		}

		static List<Entry> entries = new List<Entry>();

		static List<Entry> lastEntries = new List<Entry>();

		static readonly List<Clip> clips = new List<Clip>();

		static GUISkin defaultSkin;

		static GUISkin currentSkin;

		static bool clickTaken;

		public static IList<Entry> LastFrame
		{
			get { return GUI.lastEntries.AsReadOnly(); }
		}

		public static Color color { get; set; } = Color.white;

		public static bool enabled { get; set; } = true;

		public static int depth { get; set; }

		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		public static GUISkin skin
		{
			get
			{
				if (GUI.currentSkin == null)
				{
					GUI.currentSkin = GUI.DefaultSkin();
				}
				return GUI.currentSkin;
			}
			set { GUI.currentSkin = value; }
		}

		static GUISkin DefaultSkin()
		{
			if (GUI.defaultSkin == null)
			{
				GUI.defaultSkin = new GUISkin();
				GUI.defaultSkin.name = "GameSkin";
			}
			return GUI.defaultSkin;
		}

		public static void BeginFrame()
		{
			GUI.entries = new List<Entry>();
			GUI.clips.Clear();
			GUI.clickTaken = false;
			GUI.currentSkin = null;
			GUI.matrix = Matrix4x4.identity;
			GUI.color = Color.white;
			GUI.enabled = true;
			GUI.depth = 0;
		}

		internal static void BeginScript()
		{
			GUI.clips.Clear();
			GUI.currentSkin = null;
			GUI.matrix = Matrix4x4.identity;
			GUI.color = Color.white;
			GUI.enabled = true;
			GUI.depth = 0;
		}

		public static void EndFrame()
		{
			GUIElement.RecordAll(GUI.entries);
			GUI.lastEntries = GUI.entries;
			GUI.clips.Clear();
		}

		public static void ResetState()
		{
			GUI.entries = new List<Entry>();
			GUI.lastEntries = new List<Entry>();
			GUI.clips.Clear();
			GUI.defaultSkin = null;
			GUI.currentSkin = null;
			GUI.clickTaken = false;
			GUI.matrix = Matrix4x4.identity;
			GUI.color = Color.white;
			GUI.enabled = true;
			GUI.depth = 0;
		}

		static string Number(float f)
		{
			return Math.Round(f, 1).ToString(CultureInfo.InvariantCulture);
		}

		static Vector2 Offset()
		{
			return GUI.clips.Count == 0 ? Vector2.zero : GUI.clips[GUI.clips.Count - 1].offset;
		}

		internal static Rect ToScreen(Rect r)
		{
			Vector2 o = GUI.Offset();
			Rect g = new Rect(r.x + o.x, r.y + o.y, r.width, r.height);
			Matrix4x4 m = GUI.matrix;
			if (m.isIdentity)
			{
				return g;
			}
			Vector3 a = m.MultiplyPoint3x4(new Vector3(g.xMin, g.yMin, 0f));
			Vector3 b = m.MultiplyPoint3x4(new Vector3(g.xMax, g.yMin, 0f));
			Vector3 c = m.MultiplyPoint3x4(new Vector3(g.xMin, g.yMax, 0f));
			Vector3 d = m.MultiplyPoint3x4(new Vector3(g.xMax, g.yMax, 0f));
			float xMin = Mathf.Min(Mathf.Min(a.x, b.x), Mathf.Min(c.x, d.x));
			float xMax = Mathf.Max(Mathf.Max(a.x, b.x), Mathf.Max(c.x, d.x));
			float yMin = Mathf.Min(Mathf.Min(a.y, b.y), Mathf.Min(c.y, d.y));
			float yMax = Mathf.Max(Mathf.Max(a.y, b.y), Mathf.Max(c.y, d.y));
			return Rect.MinMaxRect(xMin, yMin, xMax, yMax);
		}

		static bool Visible(Rect screen)
		{
			if (GUI.clips.Count == 0 || !GUI.clips[GUI.clips.Count - 1].clipped)
			{
				return true;
			}
			Rect c = GUI.clips[GUI.clips.Count - 1].screenRect;
			return screen.xMax >= c.xMin && screen.xMin <= c.xMax && screen.yMax >= c.yMin && screen.yMin <= c.yMax;
		}

		static bool Hit(Rect screen, Vector2 p)
		{
			if (!screen.Contains(p))
			{
				return false;
			}
			foreach (Clip c in GUI.clips)
			{
				if (c.clipped && !c.screenRect.Contains(p))
				{
					return false;
				}
			}
			return true;
		}

		static Rect Record(string kind, Rect position, string text, Texture image, GUIStyle style)
		{
			Rect screen = GUI.ToScreen(position);
			if (GUI.Visible(screen))
			{
				Entry e = new Entry();
				e.kind = kind;
				e.rect = screen;
				e.text = text ?? string.Empty;
				if (image == null && style != null && style.normal.background != null)
				{
					image = style.normal.background;
				}
				e.image = image == null ? null : image.name;
				e.style = style == null ? null : style.name;
				e.color = GUI.color;
				e.depth = GUI.depth;
				e.enabled = GUI.enabled;
				GUI.entries.Add(e);
			}
			return screen;
		}

		static bool Clicked(Rect screen)
		{
			Vector2 down;
			Vector2 up;
			if (!GUI.enabled || GUI.clickTaken || !Input.ClickReleased(out down, out up))
			{
				return false;
			}
			if (GUI.Hit(screen, down) && GUI.Hit(screen, up))
			{
				GUI.clickTaken = true;
				return true;
			}
			return false;
		}

		static string TextOf(GUIContent content)
		{
			return content == null ? string.Empty : content.text;
		}

		static Texture ImageOf(GUIContent content)
		{
			return content == null ? null : content.image;
		}

		public static void Label(Rect position, string text)
		{
			GUI.Record("Label", position, text, null, GUI.skin.label);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			GUI.Record("Label", position, text, null, style);
		}

		public static void Label(Rect position, Texture image)
		{
			GUI.Record("Label", position, null, image, GUI.skin.label);
		}

		public static void Label(Rect position, Texture image, GUIStyle style)
		{
			GUI.Record("Label", position, null, image, style);
		}

		public static void Label(Rect position, GUIContent content)
		{
			GUI.Record("Label", position, GUI.TextOf(content), GUI.ImageOf(content), GUI.skin.label);
		}

		public static void Label(Rect position, GUIContent content, GUIStyle style)
		{
			GUI.Record("Label", position, GUI.TextOf(content), GUI.ImageOf(content), style);
		}

		public static bool Button(Rect position, string text)
		{
			return GUI.Clicked(GUI.Record("Button", position, text, null, GUI.skin.button));
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return GUI.Clicked(GUI.Record("Button", position, text, null, style));
		}

		public static bool Button(Rect position, Texture image)
		{
			return GUI.Clicked(GUI.Record("Button", position, null, image, GUI.skin.button));
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			return GUI.Clicked(GUI.Record("Button", position, null, image, style));
		}

		public static bool Button(Rect position, GUIContent content)
		{
			return GUI.Clicked(GUI.Record("Button", position, GUI.TextOf(content), GUI.ImageOf(content), GUI.skin.button));
		}

		public static bool Button(Rect position, GUIContent content, GUIStyle style)
		{
			return GUI.Clicked(GUI.Record("Button", position, GUI.TextOf(content), GUI.ImageOf(content), style));
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			GUI.DrawTexture(position, image, ScaleMode.StretchToFill, true, 0f);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			GUI.DrawTexture(position, image, scaleMode, true, 0f);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
		{
			GUI.DrawTexture(position, image, scaleMode, alphaBlend, 0f);
		}

		/// <summary>
		/// scaleMode, alphaBlend and imageAspect are ignored. The recorded rect is always the whole
		/// position, whereas Unity fits or crops the image inside it for ScaleToFit and
		/// ScaleAndCrop.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			if (image == null)
			{
				return;
			}
			GUI.Record("Texture", position, image.name, image, null);
		}

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords)
		{
			GUI.DrawTextureWithTexCoords(position, image, texCoords, true);
		}

		/// <summary>
		/// texCoords and alphaBlend are ignored here; Unity draws only the texCoords part of the
		/// image.
		/// </summary>
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend)
		{
			if (image == null)
			{
				return;
			}
			GUI.Record("Texture", position, image.name, image, null);
		}

		public static void BeginGroup(Rect position)
		{
			GUI.BeginGroup(position, GUIContent.none, GUIStyle.none);
		}

		public static void BeginGroup(Rect position, string text)
		{
			GUI.BeginGroup(position, new GUIContent(text), GUIStyle.none);
		}

		public static void BeginGroup(Rect position, Texture image)
		{
			GUI.BeginGroup(position, new GUIContent(image), GUIStyle.none);
		}

		public static void BeginGroup(Rect position, GUIStyle style)
		{
			GUI.BeginGroup(position, GUIContent.none, style);
		}

		public static void BeginGroup(Rect position, string text, GUIStyle style)
		{
			GUI.BeginGroup(position, new GUIContent(text), style);
		}

		public static void BeginGroup(Rect position, GUIContent content, GUIStyle style)
		{
			// A group with no text or image is not recorded even when its style has a background,
			// which Unity draws.
			if (!string.IsNullOrEmpty(GUI.TextOf(content)) || GUI.ImageOf(content) != null)
			{
				GUI.Record("Group", position, GUI.TextOf(content), GUI.ImageOf(content), style);
			}
			GUI.PushClip(position, Vector2.zero);
		}

		public static void EndGroup()
		{
			GUI.PopClip();
		}

		static void PushClip(Rect position, Vector2 inner)
		{
			Rect screen = GUI.ToScreen(position);
			Clip c = new Clip();
			Vector2 o = GUI.Offset();
			c.offset = new Vector2(o.x + position.x + inner.x, o.y + position.y + inner.y);
			c.screenRect = screen;
			c.clipped = true;
			GUI.clips.Add(c);
		}

		static void PopClip()
		{
			if (GUI.clips.Count == 0)
			{
				Debug.LogError("GUI Error: You are popping more GUIClips than you are pushing. Make sure they are balanced.");
				return;
			}
			GUI.clips.RemoveAt(GUI.clips.Count - 1);
		}

		internal static Vector2 GroupOffset()
		{
			return GUI.Offset();
		}
	}

	public class GUIUtility
	{
		public static Vector2 ScreenToGUIPoint(Vector2 screenPoint)
		{
			Vector3 p = GUI.matrix.inverse.MultiplyPoint3x4(new Vector3(screenPoint.x, screenPoint.y, 0f));
			Vector2 o = GUI.GroupOffset();
			return new Vector2(p.x - o.x, p.y - o.y);
		}
	}
}
