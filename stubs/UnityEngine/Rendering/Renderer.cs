// Stand-in of the Unity engine (the host): renderers and mesh holders, plain state; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		bool isEnabled = true;

		Material[] shared = new Material[0];

		bool ownsMaterials;

		public bool enabled
		{
			get { return this.isEnabled; }
			set { this.isEnabled = value; }
		}

		public Material sharedMaterial
		{
			get { return this.shared.Length > 0 ? this.shared[0] : null; }
			set
			{
				this.ownsMaterials = false;
				if (this.shared.Length == 0)
				{
					this.shared = new Material[] { value };
					return;
				}
				Material[] copy = (Material[])this.shared.Clone();
				copy[0] = value;
				this.shared = copy;
			}
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])this.shared.Clone(); }
			set
			{
				this.ownsMaterials = false;
				this.shared = value == null ? new Material[0] : (Material[])value.Clone();
			}
		}

		public Material material
		{
			get
			{
				this.OwnMaterials();
				return this.sharedMaterial;
			}
			set
			{
				this.sharedMaterial = value;
				this.ownsMaterials = true;
			}
		}

		public Material[] materials
		{
			get
			{
				this.OwnMaterials();
				return this.sharedMaterials;
			}
			set
			{
				this.sharedMaterials = value;
				this.ownsMaterials = true;
			}
		}

		void OwnMaterials()
		{
			if (this.ownsMaterials)
			{
				return;
			}
			if (this.shared.Length == 0)
			{
				this.shared = new Material[] { new Material(Shader.Find("Standard")) };
			}
			else
			{
				Material[] copy = new Material[this.shared.Length];
				for (int i = 0; i < copy.Length; i++)
				{
					copy[i] = this.shared[i] == null ? null : new Material(this.shared[i]) { name = this.shared[i].name + " (Instance)" };
				}
				this.shared = copy;
			}
			this.ownsMaterials = true;
		}

		public virtual Bounds bounds
		{
			get
			{
				Transform t = this.transform;
				if (t == null)
				{
					return new Bounds(Vector3.zero, Vector3.zero);
				}
				MeshFilter mf = this.GetComponent<MeshFilter>();
				Mesh mesh = mf == null ? null : mf.sharedMesh;
				Bounds local = mesh != null ? mesh.bounds : new Bounds(Vector3.zero, Vector3.one);
				return Renderer.ToWorld(t, local);
			}
		}

		internal static Bounds ToWorld(Transform t, Bounds local)
		{
			Vector3 min = local.min;
			Vector3 max = local.max;
			Bounds world = new Bounds(t.TransformPoint(min), Vector3.zero);
			for (int i = 1; i < 8; i++)
			{
				Vector3 corner = new Vector3((i & 1) == 0 ? min.x : max.x, (i & 2) == 0 ? min.y : max.y, (i & 4) == 0 ? min.z : max.z);
				world.Encapsulate(t.TransformPoint(corner));
			}
			return world;
		}

		public bool castShadows
		{
			get { return this.shadowCastingMode != UnityEngine.Rendering.ShadowCastingMode.Off; }
			set { this.shadowCastingMode = value ? UnityEngine.Rendering.ShadowCastingMode.On : UnityEngine.Rendering.ShadowCastingMode.Off; }
		}

		public UnityEngine.Rendering.ShadowCastingMode shadowCastingMode { get; set; } = UnityEngine.Rendering.ShadowCastingMode.On;

		public bool receiveShadows { get; set; } = true;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }

		public override Bounds bounds
		{
			get
			{
				Transform t = this.transform;
				if (t == null)
				{
					return new Bounds(Vector3.zero, Vector3.zero);
				}
				return Renderer.ToWorld(t, this.sharedMesh != null ? this.sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.one));
			}
		}
	}

	public class MeshFilter : Component
	{
		Mesh shared;

		bool owns;

		public Mesh sharedMesh
		{
			get { return this.shared; }
			set
			{
				this.shared = value;
				this.owns = false;
			}
		}

		public Mesh mesh
		{
			get
			{
				if (!this.owns)
				{
					Mesh copy = new Mesh();
					if (this.shared != null)
					{
						copy.CopyFrom(this.shared);
						copy.name = this.shared.name + " Instance";
					}
					this.shared = copy;
					this.owns = true;
				}
				return this.shared;
			}
			set
			{
				this.shared = value;
				this.owns = true;
			}
		}
	}

	public class LineRenderer : Renderer
	{
		/// <summary>
		/// A new line has no positions in this stub, whereas Unity's new LineRenderer starts with
		/// two.
		/// </summary>
		List<Vector3> points = new List<Vector3>();

		public bool useWorldSpace { get; set; } = true;

		public int positionCount
		{
			get { return this.points.Count; }
			set
			{
				while (this.points.Count < value)
				{
					this.points.Add(Vector3.zero);
				}
				if (this.points.Count > value)
				{
					this.points.RemoveRange(value, this.points.Count - value);
				}
			}
		}

		public void SetVertexCount(int count)
		{
			this.positionCount = count;
		}

		/// <summary>
		/// An index outside the positions throws from the list here, whereas Unity logs an error
		/// instead.
		/// </summary>
		public void SetPosition(int index, Vector3 position)
		{
			this.points[index] = position;
		}
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode
	{
		Off,
		On,
		TwoSided,
		ShadowsOnly
	}

	public enum AmbientMode
	{
		Skybox = 0,
		Trilight = 1,
		Flat = 3,
		Custom = 4
	}
}
