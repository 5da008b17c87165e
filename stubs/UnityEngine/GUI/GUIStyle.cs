// Stand-in of the Unity engine (the host): GUI styles, skins, contents and fonts, plain state.
using System;

namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		LowerLeft,
		LowerCenter,
		LowerRight
	}

	public enum FontStyle
	{
		Normal,
		Bold,
		Italic,
		BoldAndItalic
	}

	public enum TextClipping
	{
		Overflow,
		Clip
	}

	public class Font : Object
	{
		public Font()
		{
		}

		public Font(string name)
		{
			this.name = name;
		}

		public int fontSize { get; set; }
	}

	public class GUIContent
	{
		public static readonly GUIContent none = new GUIContent(string.Empty);

		public GUIContent()
		{
			this.text = string.Empty;
		}

		public GUIContent(string text)
		{
			this.text = text ?? string.Empty;
		}

		public GUIContent(Texture image)
		{
			this.text = string.Empty;
			this.image = image;
		}

		public GUIContent(string text, Texture image)
		{
			this.text = text ?? string.Empty;
			this.image = image;
		}

		public GUIContent(string text, string tooltip)
		{
			this.text = text ?? string.Empty;
			this.tooltip = tooltip;
		}

		public GUIContent(GUIContent src)
		{
			this.text = src.text;
			this.image = src.image;
			this.tooltip = src.tooltip;
		}

		public string text { get; set; }

		public Texture image { get; set; }

		public string tooltip { get; set; }
	}

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background { get; set; }

		public Color textColor { get; set; } = Color.black;
	}

	[Serializable]
	public class RectOffset
	{
		public RectOffset()
		{
		}

		public RectOffset(int left, int right, int top, int bottom)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}

		public int left { get; set; }

		public int right { get; set; }

		public int top { get; set; }

		public int bottom { get; set; }

		public int horizontal
		{
			get { return this.left + this.right; }
		}

		public int vertical
		{
			get { return this.top + this.bottom; }
		}
	}

	[Serializable]
	public class GUIStyle
	{
		public static GUIStyle none
		{
			get { return new GUIStyle(); }
		}

		public GUIStyle()
		{
			this.name = string.Empty;
		}

		public GUIStyle(GUIStyle other)
		{
			this.name = other.name;
			this.font = other.font;
			this.fontSize = other.fontSize;
			this.fontStyle = other.fontStyle;
			this.alignment = other.alignment;
			this.wordWrap = other.wordWrap;
			this.clipping = other.clipping;
			this.fixedWidth = other.fixedWidth;
			this.fixedHeight = other.fixedHeight;
			this.stretchWidth = other.stretchWidth;
			this.contentOffset = other.contentOffset;
			this.normal = GUIStyle.CopyState(other.normal);
			this.active = GUIStyle.CopyState(other.active);
			this.padding = new RectOffset(other.padding.left, other.padding.right, other.padding.top, other.padding.bottom);
		}

		static GUIStyleState CopyState(GUIStyleState s)
		{
			return new GUIStyleState { background = s.background, textColor = s.textColor };
		}

		public string name { get; set; }

		public Font font { get; set; }

		public int fontSize { get; set; }

		public FontStyle fontStyle { get; set; }

		public TextAnchor alignment { get; set; }

		public bool wordWrap { get; set; }

		public TextClipping clipping { get; set; }

		public float fixedWidth { get; set; }

		public float fixedHeight { get; set; }

		public bool stretchWidth { get; set; } = true;

		public Vector2 contentOffset { get; set; }

		public GUIStyleState normal { get; set; } = new GUIStyleState();

		public GUIStyleState active { get; set; } = new GUIStyleState();

		public RectOffset padding { get; set; } = new RectOffset();

		internal float lineHeight
		{
			get { return Mathf.Round(this.EffectiveFontSize() * 1.2f); }
		}

		internal int EffectiveFontSize()
		{
			if (this.fontSize > 0)
			{
				return this.fontSize;
			}
			if (this.font != null && this.font.fontSize > 0)
			{
				return this.font.fontSize;
			}
			return 13;
		}

		float CharWidth()
		{
			float w = this.EffectiveFontSize() * 0.55f;
			return this.fontStyle == FontStyle.Bold || this.fontStyle == FontStyle.BoldAndItalic ? w * 1.1f : w;
		}

		static string[] Lines(string text)
		{
			return (text ?? string.Empty).Replace("\r", string.Empty).Split('\n');
		}

		public Vector2 CalcSize(GUIContent content)
		{
			string[] lines = GUIStyle.Lines(content == null ? null : content.text);
			int longest = 0;
			foreach (string l in lines)
			{
				longest = Math.Max(longest, l.Length);
			}
			float w = longest * this.CharWidth();
			float h = lines.Length * this.lineHeight;
			if (content != null && content.image != null)
			{
				w += content.image.width;
				h = Math.Max(h, content.image.height);
			}
			w += this.padding.horizontal;
			h += this.padding.vertical;
			if (this.fixedWidth > 0f)
			{
				w = this.fixedWidth;
			}
			if (this.fixedHeight > 0f)
			{
				h = this.fixedHeight;
			}
			return new Vector2(Mathf.Ceil(w), Mathf.Ceil(h));
		}

		public float CalcHeight(GUIContent content, float width)
		{
			if (this.fixedHeight > 0f)
			{
				return this.fixedHeight;
			}
			float inner = Math.Max(1f, width - this.padding.horizontal);
			int perLine = Math.Max(1, (int)(inner / this.CharWidth()));
			int count = 0;
			foreach (string l in GUIStyle.Lines(content == null ? null : content.text))
			{
				count += this.wordWrap ? Math.Max(1, (l.Length + perLine - 1) / perLine) : 1;
			}
			return Mathf.Ceil(count * this.lineHeight + this.padding.vertical);
		}

		public override string ToString()
		{
			return this.name;
		}
	}

	public class GUISkin : Object
	{
		GUIStyle[] styles;

		public GUISkin()
		{
			this.box = GUISkin.Make("box", TextAnchor.UpperCenter, false);
			this.button = GUISkin.Make("button", TextAnchor.MiddleCenter, false);
			this.toggle = GUISkin.Make("toggle", TextAnchor.UpperLeft, false);
			this.label = GUISkin.Make("label", TextAnchor.UpperLeft, true);
			this.textField = GUISkin.Make("textfield", TextAnchor.UpperLeft, false);
			this.button.normal.textColor = new Color(0.9f, 0.9f, 0.9f, 1f);
			this.label.normal.textColor = new Color(0.9f, 0.9f, 0.9f, 1f);
			this.box.normal.textColor = new Color(0.8f, 0.8f, 0.8f, 1f);
			GUIStyle[] custom = new GUIStyle[GUISkin.CustomStyleCount];
			for (int i = 0; i < custom.Length; i++)
			{
				custom[i] = GUISkin.Make("custom" + i, TextAnchor.UpperLeft, false);
			}
			this.customStyles = custom;
		}

		internal const int CustomStyleCount = 32;

		static GUIStyle Make(string name, TextAnchor alignment, bool wordWrap)
		{
			GUIStyle s = new GUIStyle();
			s.name = name;
			s.alignment = alignment;
			s.wordWrap = wordWrap;
			return s;
		}

		public Font font { get; set; }

		public GUIStyle box { get; set; }

		public GUIStyle button { get; set; }

		public GUIStyle toggle { get; set; }

		public GUIStyle label { get; set; }

		public GUIStyle textField { get; set; }

		public GUIStyle[] customStyles
		{
			get { return this.styles; }
			set { this.styles = value ?? new GUIStyle[0]; }
		}
	}
}
