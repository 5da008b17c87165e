// Stand-in of the Unity engine (the host): Camera, its settings and real projection maths; nothing is drawn.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Skybox = 1,
		Color = 2,
		SolidColor = 2,
		Depth = 3,
		Nothing = 4
	}

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;

		public bool orthographic { get; set; }

		public float orthographicSize { get; set; } = 5f;

		public float nearClipPlane { get; set; } = 0.3f;

		public float farClipPlane { get; set; } = 1000f;

		public float depth { get; set; }

		public int cullingMask { get; set; } = -1;

		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;

		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);

		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

		float fixedAspect = -1f;

		public static Camera main
		{
			get
			{
				foreach (Camera c in Camera.allCameras)
				{
					if (c.CompareTag("MainCamera"))
					{
						return c;
					}
				}
				return null;
			}
		}

		public static Camera current
		{
			// Unity gives the camera that is rendering right now, or null outside rendering; this
			// stub always gives the main camera.
			get { return Camera.main; }
		}

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> list = new List<Camera>();
				foreach (Object o in Object.FindObjectsOfType(typeof(Camera)))
				{
					Camera c = (Camera)o;
					if (c.enabled)
					{
						list.Add(c);
					}
				}
				return list.ToArray();
			}
		}

		public Rect pixelRect
		{
			get
			{
				Rect r = this.rect;
				float w = Camera.ScreenWidth;
				float h = Camera.ScreenHeight;
				float x0 = Mathf.Clamp01(r.xMin) * w;
				float y0 = Mathf.Clamp01(r.yMin) * h;
				float x1 = Mathf.Clamp01(r.xMax) * w;
				float y1 = Mathf.Clamp01(r.yMax) * h;
				return new Rect(x0, y0, x1 - x0, y1 - y0);
			}
			set
			{
				float w = Camera.ScreenWidth;
				float h = Camera.ScreenHeight;
				this.rect = new Rect(value.x / w, value.y / h, value.width / w, value.height / h);
			}
		}

		public float aspect
		{
			get
			{
				if (this.fixedAspect > 0f)
				{
					return this.fixedAspect;
				}
				Rect p = this.pixelRect;
				return p.height > 0f ? p.width / p.height : 1f;
			}
			set { this.fixedAspect = value; }
		}

		Vector3 Position
		{
			get { return this.transform == null ? Vector3.zero : this.transform.position; }
		}

		Quaternion Rotation
		{
			get { return this.transform == null ? Quaternion.identity : this.transform.rotation; }
		}

		float HalfHeightAt(float distance)
		{
			if (this.orthographic)
			{
				return this.orthographicSize;
			}
			return distance * Mathf.Tan(this.fieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(this.Rotation) * (position - this.Position);
			float halfH = this.orthographic ? this.orthographicSize : Mathf.Abs(local.z) * Mathf.Tan(this.fieldOfView * 0.5f * Mathf.Deg2Rad);
			float halfW = halfH * this.aspect;
			if (halfH == 0f || halfW == 0f)
			{
				return new Vector3(0.5f, 0.5f, local.z);
			}
			float sign = !this.orthographic && local.z < 0f ? -1f : 1f;
			return new Vector3(0.5f + 0.5f * sign * local.x / halfW, 0.5f + 0.5f * sign * local.y / halfH, local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float halfH = this.HalfHeightAt(position.z);
			float halfW = halfH * this.aspect;
			Vector3 local = new Vector3((position.x * 2f - 1f) * halfW, (position.y * 2f - 1f) * halfH, position.z);
			return this.Position + this.Rotation * local;
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect p = this.pixelRect;
			return new Vector3(p.x + position.x * p.width, p.y + position.y * p.height, position.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect p = this.pixelRect;
			float x = p.width > 0f ? (position.x - p.x) / p.width : 0f;
			float y = p.height > 0f ? (position.y - p.y) / p.height : 0f;
			return new Vector3(x, y, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return this.ViewportToScreenPoint(this.WorldToViewportPoint(position));
		}

		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 origin = this.ViewportToWorldPoint(new Vector3(position.x, position.y, this.nearClipPlane));
			if (this.orthographic)
			{
				return new Ray(origin, this.Rotation * Vector3.forward);
			}
			Vector3 far = this.ViewportToWorldPoint(new Vector3(position.x, position.y, 1f));
			return new Ray(origin, (far - this.Position).normalized);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return this.ViewportPointToRay(this.ScreenToViewportPoint(position));
		}

		internal static float ScreenWidth
		{
			get { return Camera.ScreenSize("width", 1280); }
		}

		internal static float ScreenHeight
		{
			get { return Camera.ScreenSize("height", 720); }
		}

		static PropertyInfo[] screenProperties;

		static int ScreenSize(string name, int fallback)
		{
			if (Camera.screenProperties == null)
			{
				System.Type screen = typeof(Camera).Assembly.GetType("UnityEngine.Screen");
				Camera.screenProperties = new PropertyInfo[]
				{
					screen == null ? null : screen.GetProperty("width", BindingFlags.Static | BindingFlags.Public),
					screen == null ? null : screen.GetProperty("height", BindingFlags.Static | BindingFlags.Public)
				};
			}
			PropertyInfo p = Camera.screenProperties[name == "width" ? 0 : 1];
			if (p == null)
			{
				return fallback;
			}
			object v = p.GetValue(null);
			return v is int && (int)v > 0 ? (int)v : fallback;
		}
	}
}
