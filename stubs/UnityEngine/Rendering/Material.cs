// Stand-in of the Unity engine (the host): Material and Shader, named properties kept as set; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		public Shader()
		{
		}

		public static Shader Find(string name)
		{
			// Any name, even an unknown one, yields a new shader here, whereas Unity returns null
			// when no shader of that name is found.
			return new Shader { name = name ?? "" };
		}
	}

	public class Material : Object
	{
		Dictionary<string, object> values = new Dictionary<string, object>();

		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		object valuesOwner;

		Shader materialShader;

		int queue = -1;

		void OwnValues()
		{
			if (this.valuesOwner != this)
			{
				this.values = new Dictionary<string, object>(this.values);
				this.offsets = new Dictionary<string, Vector2>(this.offsets);
				this.scales = new Dictionary<string, Vector2>(this.scales);
				this.valuesOwner = this;
			}
		}

		public Material()
		{
		}

		public Material(Shader shader)
		{
			this.materialShader = shader;
			this.name = shader == null ? "" : shader.name;
		}

		public Material(Material source)
		{
			if (source == null)
			{
				return;
			}
			this.name = source.name;
			this.materialShader = source.materialShader;
			this.queue = source.queue;
			this.values = new Dictionary<string, object>(source.values);
			this.offsets = new Dictionary<string, Vector2>(source.offsets);
			this.scales = new Dictionary<string, Vector2>(source.scales);
			this.valuesOwner = this;
		}

		public Shader shader
		{
			get
			{
				if (this.materialShader == null)
				{
					this.materialShader = Shader.Find("Standard");
				}
				return this.materialShader;
			}
			set { this.materialShader = value; }
		}

		public int renderQueue
		{
			get { return this.queue < 0 ? 2000 : this.queue; }
			set { this.queue = value; }
		}

		public Color color
		{
			get { return this.GetColor("_Color"); }
			set { this.SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return this.GetTexture("_MainTex"); }
			set { this.SetTexture("_MainTex", value); }
		}

		public Vector2 mainTextureOffset
		{
			get { return this.GetTextureOffset("_MainTex"); }
			set { this.SetTextureOffset("_MainTex", value); }
		}

		public Vector2 mainTextureScale
		{
			get { return this.GetTextureScale("_MainTex"); }
			set { this.SetTextureScale("_MainTex", value); }
		}

		T Get<T>(string name, T fallback)
		{
			object v;
			if (name != null && this.values.TryGetValue(name, out v) && v is T)
			{
				return (T)v;
			}
			return fallback;
		}

		void Set(string name, object value)
		{
			if (name != null)
			{
				this.OwnValues();
				this.values[name] = value;
			}
		}

		public void SetColor(string name, Color value)
		{
			this.Set(name, value);
		}

		public Color GetColor(string name)
		{
			return this.Get(name, Color.white);
		}

		public void SetFloat(string name, float value)
		{
			this.Set(name, value);
		}

		public float GetFloat(string name)
		{
			return this.Get(name, 0f);
		}

		public void SetTexture(string name, Texture value)
		{
			this.Set(name, value);
		}

		public Texture GetTexture(string name)
		{
			return this.Get<Texture>(name, null);
		}

		public void SetTextureOffset(string name, Vector2 value)
		{
			this.OwnValues();
			this.offsets[name] = value;
		}

		Vector2 GetTextureOffset(string name)
		{
			Vector2 v;
			return this.offsets.TryGetValue(name, out v) ? v : Vector2.zero;
		}

		public void SetTextureScale(string name, Vector2 value)
		{
			this.OwnValues();
			this.scales[name] = value;
		}

		Vector2 GetTextureScale(string name)
		{
			Vector2 v;
			return this.scales.TryGetValue(name, out v) ? v : Vector2.one;
		}
	}
}
