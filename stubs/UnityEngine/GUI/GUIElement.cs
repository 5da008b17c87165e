// Stand-in of the Unity engine (the host): GUIElement, GUIText and GUITexture, screen-placed by their
// transform's viewport position plus a pixel inset; plain state, listed with the frame's GUI entries.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIElement : Behaviour
	{
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		internal virtual Rect ScreenRect()
		{
			return new Rect(0f, 0f, 0f, 0f);
		}

		internal Vector2 Anchor()
		{
			Vector3 p = this.transform.position;
			return new Vector2(p.x * Screen.width, p.y * Screen.height);
		}

		public bool HitTest(Vector3 screenPosition)
		{
			return this.isActiveAndEnabled && this.ScreenRect().Contains(screenPosition);
		}

		internal virtual GUI.Entry ToEntry()
		{
			return null;
		}

		internal static void RecordAll(List<GUI.Entry> entries)
		{
			foreach (GUIElement e in Object.FindObjectsOfType<GUIElement>())
			{
				if (!e.isActiveAndEnabled)
				{
					continue;
				}
				GUI.Entry entry = e.ToEntry();
				if (entry != null)
				{
					Rect r = e.ScreenRect();
					entry.rect = new Rect(r.x, Screen.height - r.yMax, r.width, r.height);
					entry.color = e.color;
					entry.enabled = true;
					entries.Add(entry);
				}
			}
		}
	}

	public class GUITexture : GUIElement
	{
		public Texture texture { get; set; }

		public Rect pixelInset { get; set; }

		internal override Rect ScreenRect()
		{
			Vector2 a = this.Anchor();
			Vector3 s = this.transform.localScale;
			Rect inset = this.pixelInset;
			return new Rect(a.x + inset.x - s.x * Screen.width * 0.5f, a.y + inset.y - s.y * Screen.height * 0.5f, inset.width + s.x * Screen.width, inset.height + s.y * Screen.height);
		}

		internal override GUI.Entry ToEntry()
		{
			if (this.texture == null)
			{
				return null;
			}
			GUI.Entry e = new GUI.Entry();
			e.kind = "GUITexture";
			e.text = this.texture.name;
			e.image = this.texture.name;
			return e;
		}
	}

	public class GUIText : GUIElement
	{
		string content = string.Empty;

		public string text
		{
			get { return this.content; }
			set { this.content = value ?? string.Empty; }
		}

		public Font font { get; set; }

		public int fontSize { get; set; }

		public FontStyle fontStyle { get; set; }

		public TextAnchor anchor { get; set; }

		public Vector2 pixelOffset { get; set; }

		internal override Rect ScreenRect()
		{
			GUIStyle style = new GUIStyle();
			style.font = this.font;
			style.fontSize = this.fontSize;
			style.fontStyle = this.fontStyle;
			Vector2 size = style.CalcSize(new GUIContent(this.content));
			Vector2 a = this.Anchor() + this.pixelOffset;
			int column = (int)this.anchor % 3;
			int row = (int)this.anchor / 3;
			float x = a.x - size.x * column * 0.5f;
			float y = a.y - size.y + size.y * row * 0.5f;
			return new Rect(x, y, size.x, size.y);
		}

		internal override GUI.Entry ToEntry()
		{
			if (this.content.Length == 0)
			{
				return null;
			}
			GUI.Entry e = new GUI.Entry();
			e.kind = "GUIText";
			e.text = this.content;
			return e;
		}
	}
}
