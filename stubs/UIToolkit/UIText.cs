// Stand-in of the UIToolkit UI library: a bitmap font (UIText) and the texts written with it (UITextInstance).
// No font file is read: a glyph is half the font's size wide (the size is the number its name ends with, else 32).
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public enum UITextAlignMode
{
	Left,
	Center,
	Right
}

public enum UITextVerticalAlignMode
{
	Top,
	Middle,
	Bottom
}

public enum UITextLineWrapMode
{
	None,
	AlwaysHyphenate,
	MinimumLength
}

public class UIText
{
	public UIToolkit manager;

	public string fontFilename;

	public float lineHeight = 32f;

	public float letterGapControl = 1f;

	public float lineSpacing = 1f;

	// lines longer than this (in pixels, 0 for no limit) are broken at spaces
	public float lineWrapWidth;

	public UITextLineWrapMode wrapMode;

	public UIText(UIToolkit manager, string fontFilename, string textureFilename)
	{
		this.manager = manager;
		this.fontFilename = fontFilename;
		Match m = Regex.Match(fontFilename ?? string.Empty, "(\\d+)$");
		if (m.Success)
		{
			this.lineHeight = float.Parse(m.Groups[1].Value);
		}
	}

	public UITextInstance addTextInstance(string text)
	{
		return this.addTextInstance(text, 0f, 0f);
	}

	public UITextInstance addTextInstance(string text, float xPos, float yPos)
	{
		return this.addTextInstance(text, xPos, yPos, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
	}

	public UITextInstance addTextInstance(string text, float xPos, float yPos, float scale)
	{
		return this.addTextInstance(text, xPos, yPos, scale, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
	}

	public UITextInstance addTextInstance(string text, float xPos, float yPos, float scale, int depth)
	{
		return this.addTextInstance(text, xPos, yPos, scale, depth, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
	}

	public UITextInstance addTextInstance(string text, float xPos, float yPos, float scale, int depth, Color color)
	{
		return this.addTextInstance(text, xPos, yPos, scale, depth, color, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
	}

	public UITextInstance addTextInstance(string text, float xPos, float yPos, float scale, int depth, Color color, UITextAlignMode alignMode, UITextVerticalAlignMode verticalAlignMode)
	{
		UITextInstance t = new UITextInstance(this, text, scale, color, alignMode, verticalAlignMode);
		t.localPosition = new Vector3(xPos, -yPos, depth);
		return t;
	}

	float glyphWidth(float scale)
	{
		return this.lineHeight * 0.5f * this.letterGapControl * scale;
	}

	internal string wrap(string text, float scale)
	{
		if (this.lineWrapWidth <= 0f || this.wrapMode == UITextLineWrapMode.None)
		{
			return text;
		}
		int perLine = Mathf.Max(1, (int)(this.lineWrapWidth / this.glyphWidth(scale)));
		List<string> lines = new List<string>();
		foreach (string paragraph in text.Split('\n'))
		{
			string line = string.Empty;
			foreach (string word in paragraph.Split(' '))
			{
				if (line.Length > 0 && line.Length + 1 + word.Length > perLine)
				{
					lines.Add(line);
					line = word;
				}
				else
				{
					line = line.Length > 0 ? line + " " + word : word;
				}
			}
			lines.Add(line);
		}
		return string.Join("\n", lines);
	}

	internal Vector2 sizeOf(string text, float scale)
	{
		string[] lines = this.wrap(text ?? string.Empty, scale).Split('\n');
		int longest = 0;
		foreach (string line in lines)
		{
			longest = Mathf.Max(longest, line.Length);
		}
		return new Vector2(longest * this.glyphWidth(scale), (lines.Length * this.lineSpacing - (this.lineSpacing - 1f)) * this.lineHeight * scale);
	}
}

public class UITextInstance : UIObject
{
	public UIText parentText;

	string _text;

	public float textScale;

	public UITextAlignMode alignMode;

	public UITextVerticalAlignMode verticalAlignMode;

	public UITextInstance _Shadow;

	List<UISprite> letters;

	public float xPos
	{
		get { return this.position.x; }
	}

	public float yPos
	{
		get { return this.position.y; }
	}

	// one sprite a character, at the character's index in the text as callers look them up (a space's
	// or line break's is blank), made when first asked for
	public List<UISprite> textSprites
	{
		get
		{
			// The letters are made here only on first access, and each text change drops them; in
			// UIToolkit a text's letter sprites are built whenever the text is set.
			if (this.letters == null)
			{
				this.letters = new List<UISprite>();
				float glyph = this.parentText.lineHeight * 0.5f * this.parentText.letterGapControl * this.textScale;
				int column = 0;
				foreach (char c in this._text)
				{
					UISprite letter = new UISprite(null, char.IsWhiteSpace(c) ? string.Empty : c.ToString(), glyph, this.parentText.lineHeight * this.textScale);
					letter.isLetter = true;
					letter.parentUIObject = this;
					letter.localPosition = new Vector3(column * glyph, 0f, 0f);
					letter.color = this.color;
					this.letters.Add(letter);
					if (c == '\n')
					{
						column = 0;
						continue;
					}
					column++;
				}
			}
			return this.letters;
		}
	}

	public UISprite textSpriteAtIndex(int index)
	{
		return this.textSprites[index];
	}

	public void setColorForAllLetters(Color color)
	{
		this.color = color;
		foreach (UISprite letter in this.textSprites)
		{
			letter.color = color;
		}
	}

	// the shadow follows the text, a little below and to the right, just behind it
	public void UpdateShadowPosition()
	{
		if (this._Shadow != null)
		{
			this._Shadow.position = this.position + new Vector3(this.parentText.lineHeight * 0.05f, -this.parentText.lineHeight * 0.05f, 0.1f);
		}
	}

	public UITextInstance(UIText parentText, string text, float scale, Color color, UITextAlignMode alignMode, UITextVerticalAlignMode verticalAlignMode)
	{
		this.parentText = parentText;
		this.textScale = scale;
		this.color = color;
		this.alignMode = alignMode;
		this.verticalAlignMode = verticalAlignMode;
		this.text = text;
		if (parentText.manager != null)
		{
			this.client.transform.parent = parentText.manager.transform;
		}
	}

	public string text
	{
		get { return this._text; }
		set
		{
			this._text = value ?? string.Empty;
			this.client.name = this._text;
			if (this.letters != null)
			{
				foreach (UISprite letter in this.letters)
				{
					letter.destroy();
				}
				this.letters = null;
			}
		}
	}

	public override float width
	{
		get { return this.parentText.sizeOf(this._text, this.textScale).x * Mathf.Abs(this.client.transform.lossyScale.x); }
	}

	public override float height
	{
		get { return this.parentText.sizeOf(this._text, this.textScale).y * Mathf.Abs(this.client.transform.lossyScale.y); }
	}

	protected override Vector2 originOffset
	{
		get
		{
			float x = this.alignMode == UITextAlignMode.Center ? this.width / 2f : (this.alignMode == UITextAlignMode.Right ? this.width : 0f);
			float y = this.verticalAlignMode == UITextVerticalAlignMode.Middle ? this.height / 2f : (this.verticalAlignMode == UITextVerticalAlignMode.Bottom ? this.height : 0f);
			return new Vector2(x, y);
		}
	}

	public void clear()
	{
		this.text = string.Empty;
	}
}
