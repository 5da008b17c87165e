// Stand-in of the Unity engine (the host): Material and Shader, named properties kept as set; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

		public Shader()
		{
		}

		public int maximumLOD { get; set; }

		public bool isSupported
		{
			get { return true; }
		}

		public static Shader Find(string name)
		{
			return new Shader { name = name ?? "" };
		}

		public static int PropertyToID(string name)
		{
			lock (Shader.ids)
			{
				int id;
				if (!Shader.ids.TryGetValue(name, out id))
				{
					id = Shader.ids.Count + 1;
					Shader.ids[name] = id;
				}
				return id;
			}
		}

		internal static string NameOf(int id)
		{
			lock (Shader.ids)
			{
				foreach (KeyValuePair<string, int> kv in Shader.ids)
				{
					if (kv.Value == id)
					{
						return kv.Key;
					}
				}
			}
			return "#" + id;
		}

		public static void SetGlobalColor(string name, Color value)
		{
		}

		public static void SetGlobalFloat(string name, float value)
		{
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
			this.shaderKeywords = source.shaderKeywords == null ? null : (string[])source.shaderKeywords.Clone();
		}

		public Material(string contents)
		{
			this.materialShader = Shader.Find(contents);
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

		public string[] shaderKeywords { get; set; } = new string[0];

		public int passCount
		{
			get { return 1; }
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

		public bool HasProperty(string name)
		{
			return name != null;
		}

		public bool HasProperty(int nameID)
		{
			return true;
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

		public void SetColor(int nameID, Color value)
		{
			this.SetColor(Shader.NameOf(nameID), value);
		}

		public Color GetColor(string name)
		{
			return this.Get(name, Color.white);
		}

		public Color GetColor(int nameID)
		{
			return this.GetColor(Shader.NameOf(nameID));
		}

		public void SetFloat(string name, float value)
		{
			this.Set(name, value);
		}

		public void SetFloat(int nameID, float value)
		{
			this.SetFloat(Shader.NameOf(nameID), value);
		}

		public float GetFloat(string name)
		{
			return this.Get(name, 0f);
		}

		public float GetFloat(int nameID)
		{
			return this.GetFloat(Shader.NameOf(nameID));
		}

		public void SetInt(string name, int value)
		{
			this.Set(name, (float)value);
		}

		public int GetInt(string name)
		{
			return (int)this.GetFloat(name);
		}

		public void SetVector(string name, Vector4 value)
		{
			this.Set(name, value);
		}

		public Vector4 GetVector(string name)
		{
			return this.Get(name, Vector4.zero);
		}

		public void SetTexture(string name, Texture value)
		{
			this.Set(name, value);
		}

		public void SetTexture(int nameID, Texture value)
		{
			this.SetTexture(Shader.NameOf(nameID), value);
		}

		public Texture GetTexture(string name)
		{
			return this.Get<Texture>(name, null);
		}

		public Texture GetTexture(int nameID)
		{
			return this.GetTexture(Shader.NameOf(nameID));
		}

		public void SetTextureOffset(string name, Vector2 value)
		{
			this.OwnValues();
			this.offsets[name] = value;
		}

		public Vector2 GetTextureOffset(string name)
		{
			Vector2 v;
			return this.offsets.TryGetValue(name, out v) ? v : Vector2.zero;
		}

		public void SetTextureScale(string name, Vector2 value)
		{
			this.OwnValues();
			this.scales[name] = value;
		}

		public Vector2 GetTextureScale(string name)
		{
			Vector2 v;
			return this.scales.TryGetValue(name, out v) ? v : Vector2.one;
		}

		public void CopyPropertiesFromMaterial(Material source)
		{
			if (source == null)
			{
				return;
			}
			this.values = new Dictionary<string, object>(source.values);
			this.offsets = new Dictionary<string, Vector2>(source.offsets);
			this.scales = new Dictionary<string, Vector2>(source.scales);
			this.valuesOwner = this;
		}

		public void EnableKeyword(string keyword)
		{
		}

		public void DisableKeyword(string keyword)
		{
		}

		public void Lerp(Material start, Material end, float t)
		{
			this.color = Color.Lerp(start.color, end.color, t);
		}
	}
}
