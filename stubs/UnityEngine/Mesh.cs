// Stand-in for the Unity engine: mesh data.
namespace UnityEngine
{
    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public int[] triangles { get; set; } = new int[0];

        /// <summary>
        /// Does nothing; Unity recomputes the bounds from the vertices.
        /// </summary>
        public void RecalculateBounds() { }

        public void RecalculateNormals()
        {
            var n = new Vector3[vertices.Length];
            for (int i = 0; i + 2 < triangles.Length; i += 3)
            {
                Vector3 a = vertices[triangles[i]], b = vertices[triangles[i + 1]], c = vertices[triangles[i + 2]];
                Vector3 face = Vector3.Cross(b - a, c - a);
                for (int k = 0; k < 3; k++) n[triangles[i + k]] += face;
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            normals = n;
        }

        internal override Object Copy()
        {
            var m = (Mesh)base.Copy();
            m.vertices = (Vector3[])vertices.Clone();
            m.normals = (Vector3[])normals.Clone();
            m.uv = (Vector2[])uv.Clone();
            m.triangles = (int[])triangles.Clone();
            return m;
        }
    }
}
