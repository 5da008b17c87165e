// Stand-in of the Unity engine (the host): Mesh, vertex and triangle data kept as given; nothing is drawn.
namespace UnityEngine
{
	public sealed class Mesh : Object
	{
		Vector3[] meshVertices = new Vector3[0];

		Vector3[] meshNormals = new Vector3[0];

		Vector4[] meshTangents = new Vector4[0];

		Vector2[] meshUv = new Vector2[0];

		Vector2[] meshUv2 = new Vector2[0];

		Color[] meshColors = new Color[0];

		int[][] meshTriangles = new int[][] { new int[0] };

		Bounds meshBounds;

		public Mesh()
		{
		}

		public Vector3[] vertices
		{
			get { return (Vector3[])this.meshVertices.Clone(); }
			set
			{
				this.meshVertices = value == null ? new Vector3[0] : (Vector3[])value.Clone();
				this.RecalculateBounds();
			}
		}

		public Vector2[] uv
		{
			get { return (Vector2[])this.meshUv.Clone(); }
			set { this.meshUv = value == null ? new Vector2[0] : (Vector2[])value.Clone(); }
		}

		public int[] triangles
		{
			get
			{
				int count = 0;
				foreach (int[] t in this.meshTriangles)
				{
					count += t.Length;
				}
				int[] all = new int[count];
				int at = 0;
				foreach (int[] t in this.meshTriangles)
				{
					t.CopyTo(all, at);
					at += t.Length;
				}
				return all;
			}
			set
			{
				// Indices are stored without checks; Unity rejects triangle indices that point
				// past the vertex array and logs an error.
				this.meshTriangles = new int[][] { value == null ? new int[0] : (int[])value.Clone() };
			}
		}

		public Bounds bounds
		{
			get { return this.meshBounds; }
			set { this.meshBounds = value; }
		}

		public void Clear()
		{
			this.meshVertices = new Vector3[0];
			this.meshNormals = new Vector3[0];
			this.meshTangents = new Vector4[0];
			this.meshUv = new Vector2[0];
			this.meshUv2 = new Vector2[0];
			this.meshColors = new Color[0];
			this.meshTriangles = new int[][] { new int[0] };
			this.meshBounds = new Bounds(Vector3.zero, Vector3.zero);
		}

		public void Clear(bool keepVertexLayout)
		{
			this.Clear();
		}

		public void RecalculateBounds()
		{
			if (this.meshVertices.Length == 0)
			{
				this.meshBounds = new Bounds(Vector3.zero, Vector3.zero);
				return;
			}
			Bounds b = new Bounds(this.meshVertices[0], Vector3.zero);
			foreach (Vector3 v in this.meshVertices)
			{
				b.Encapsulate(v);
			}
			this.meshBounds = b;
		}

		internal void CopyFrom(Mesh other)
		{
			this.meshVertices = (Vector3[])other.meshVertices.Clone();
			this.meshNormals = (Vector3[])other.meshNormals.Clone();
			this.meshTangents = (Vector4[])other.meshTangents.Clone();
			this.meshUv = (Vector2[])other.meshUv.Clone();
			this.meshUv2 = (Vector2[])other.meshUv2.Clone();
			this.meshColors = (Color[])other.meshColors.Clone();
			this.meshTriangles = new int[other.meshTriangles.Length][];
			for (int i = 0; i < this.meshTriangles.Length; i++)
			{
				this.meshTriangles[i] = (int[])other.meshTriangles[i].Clone();
			}
			this.meshBounds = other.meshBounds;
		}
	}
}
