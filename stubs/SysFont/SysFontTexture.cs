// Stands in for the SysFont plugin's SysFontTexture: text laid out in the system font onto a texture.
// No font is drawn here: each glyph takes half the font size in width, and the texture is blank.
using UnityEngine;

public class SysFontTexture
{
	public string Text;
	public string FontName;
	public int FontSize;
	public int MaxWidthPixels;
	public bool IsUpdated;
	public int WidthPixels;
	public int HeightPixels;
	public Texture2D Texture;

	// Lays the text out (wrapped at MaxWidthPixels) and makes its texture; true once it is ready.
	public bool Update()
	{
		if (!this.IsUpdated)
		{
			int glyph = Mathf.Max(1, this.FontSize / 2);
			int lines = 0;
			int width = 0;
			foreach (string paragraph in (this.Text ?? string.Empty).Split('\n'))
			{
				int lineWidth = paragraph.Length * glyph;
				if (this.MaxWidthPixels > 0 && lineWidth > this.MaxWidthPixels)
				{
					lines += Mathf.CeilToInt((float)lineWidth / this.MaxWidthPixels);
					lineWidth = this.MaxWidthPixels;
				}
				else
				{
					lines++;
				}
				width = Mathf.Max(width, lineWidth);
			}
			this.WidthPixels = width;
			this.HeightPixels = lines * this.FontSize;
			this.Texture = new Texture2D(Mathf.Max(1, width), Mathf.Max(1, this.HeightPixels));
			this.IsUpdated = true;
		}
		return this.IsUpdated;
	}

	public void Destroy()
	{
		if (this.Texture != null)
		{
			Object.Destroy(this.Texture);
			this.Texture = null;
		}
		this.IsUpdated = false;
	}
}
