// Stand-in of the Unity engine (the host): textures, plain state (size, pixels); nothing is drawn.
using System;

namespace UnityEngine
{
	public enum TextureFormat
	{
		Alpha8 = 1,
		ARGB4444 = 2,
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5
	}

	public enum TextureWrapMode
	{
		Repeat,
		Clamp
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }

		public virtual int height { get; set; }

		public TextureWrapMode wrapMode { get; set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels = new Color[0];

		public Texture2D()
		{
		}

		public Texture2D(int width, int height)
		{
			this.Resize(width, height);
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.format = format;
			this.Resize(width, height);
		}

		public TextureFormat format { get; private set; } = TextureFormat.RGBA32;

		public bool Resize(int width, int height)
		{
			this.width = Math.Max(0, width);
			this.height = Math.Max(0, height);
			this.pixels = new Color[this.width * this.height];
			return true;
		}

		/// <summary>
		/// Does nothing in this stub, whereas Unity uploads the changed pixels to the GPU.
		/// </summary>
		public void Apply()
		{
		}

		/// <summary>
		/// Reads only the size from a PNG or JPEG header and leaves the pixels zeroed, whereas
		/// Unity decodes the image into them.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			int w;
			int h;
			if (data == null || !Texture2D.ReadSize(data, out w, out h))
			{
				this.Resize(8, 8);
				return false;
			}
			this.Resize(w, h);
			return true;
		}

		static bool ReadSize(byte[] data, out int w, out int h)
		{
			w = 0;
			h = 0;
			if (data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G')
			{
				w = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				h = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
				return w > 0 && h > 0;
			}
			if (data.Length >= 4 && data[0] == 0xFF && data[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < data.Length)
				{
					if (data[i] != 0xFF)
					{
						i++;
						continue;
					}
					byte marker = data[i + 1];
					int length = (data[i + 2] << 8) | data[i + 3];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						h = (data[i + 5] << 8) | data[i + 6];
						w = (data[i + 7] << 8) | data[i + 8];
						return w > 0 && h > 0;
					}
					i += 2 + length;
				}
			}
			return false;
		}
	}
}
