using UnityEngine;

namespace Exploder.MeshCutter
{
    /// <summary>
    /// Various mesh utilities.
    /// </summary>
    public static class MeshUtils
    {
        /// <summary>
        /// Calculates the barycentric cordinates of a point relative to a triangle.
        /// </summary>
        /// <param name="a">First point (e.g. vertex) of the triangle.</param>
        /// <param name="b">Second point (e.g. vertex) of the triangle.</param>
        /// <param name="c">Third point (e.g. vertex) of the triangle.</param>
        /// <param name="p">Point to calculate the barycentric coordinates for.</param>
        /// <returns>The barycentric coordinates as a <see cref="Vector3"/>.</returns>
        public static Vector3 ComputeBarycentricCoordinates(Vector3 a, Vector3 b, Vector3 c, Vector3 p)
        {
            // Differences from vertex a give the triangle's edge vectors b-a and c-a and the
            // offset p-a.
            float bx_ax = b.x - a.x;
            float by_ay = b.y - a.y;
            float bz_az = b.z - a.z;

            float cx_ax = c.x - a.x;
            float cy_ay = c.y - a.y;
            float cz_az = c.z - a.z;

            float px_ax = p.x - a.x;
            float py_ay = p.y - a.y;
            float pz_az = p.z - a.z;

            // d00, d01 and d11 are dot products of the edges; d20 and d21 are dot products of p-a
            // with each edge.
            float d00 = bx_ax * bx_ax + by_ay * by_ay + bz_az * bz_az;
            float d01 = bx_ax * cx_ax + by_ay * cy_ay + bz_az * cz_az;
            float d11 = cx_ax * cx_ax + cy_ay * cy_ay + cz_az * cz_az;
            float d20 = px_ax * bx_ax + py_ay * by_ay + pz_az * bz_az;
            float d21 = px_ax * cx_ax + py_ay * cy_ay + pz_az * cz_az;
            // Zero when a, b and c are collinear or coincide, which makes v and w infinite or NaN.
            float denom = d00 * d11 - d01 * d01;

            float v = (d11 * d20 - d01 * d21) / denom;
            float w = (d00 * d21 - d01 * d20) / denom;
            // The three weights always sum to 1. For a=(0,0,0), b=(1,0,0), c=(0,1,0),
            // p=(0.25,0.25,0): v=0.25, w=0.25, u=0.5. A point outside the triangle gives a
            // negative weight.
            float u = 1.0f - v - w;

            return new Vector3(u, v, w);
        }

        public static void Swap<T>(ref T a, ref T b)
        {
            T temp = a;

            a = b;
            b = temp;
        }

        /// <summary>
        /// Set vertices so that they are relative to a centroid.
        /// </summary>
        /// <param name="vertices">The vertices to set relative to a centroid.</param>
        public static void CenterPivot(Vector3[] vertices, Vector3 centroid)
        {
            // Edits the array in place. For example, vertex (3,2,1) with centroid (1,1,1) becomes
            // (2,1,0).
            int count = vertices.Length;

            for (int i = 0; i < count; i++)
            {
                Vector3 v3 = vertices[i];

                v3.x -= centroid.x;
                v3.y -= centroid.y;
                v3.z -= centroid.z;

                // Vector3 is a struct, so the edited copy has to be written back into the array.
                vertices[i] = v3;
            }
        }
    }
}
