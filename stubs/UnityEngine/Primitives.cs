// Stand-in for the Unity engine: the meshes and colliders of GameObject.CreatePrimitive.
using System.Collections.Generic;

namespace UnityEngine
{
    static class Primitives
    {
        internal static GameObject Create(PrimitiveType type) => Build(new GameObject(type.ToString()), type);

        /// <summary>Gives the object the shape's mesh, renderer and collider.</summary>
        internal static GameObject Build(GameObject go, PrimitiveType type)
        {
            var mesh = new Mesh { name = type.ToString() };
            if (type == PrimitiveType.Sphere)
            {
                Sphere(mesh);
                go.AddComponent<SphereCollider>();
            }
            else if (type == PrimitiveType.Quad)
            {
                mesh.vertices = new[] { new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0), new Vector3(-0.5f, 0.5f, 0), new Vector3(0.5f, 0.5f, 0) };
                mesh.uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) };
                mesh.triangles = new[] { 0, 2, 1, 2, 3, 1 };
                // Unity gives its quad a mesh collider; this stub uses a box collider of zero
                // depth instead.
                go.AddComponent<BoxCollider>().size = new Vector3(1, 1, 0);
            }
            else
            {
                // Cube, Capsule, Cylinder and Plane all get the unit cube and a box collider here,
                // whereas Unity gives capsules and cylinders a capsule collider and a plane a flat
                // 10-by-10 mesh with a mesh collider.
                Cube(mesh);
                go.AddComponent<BoxCollider>();
            }
            mesh.RecalculateNormals();
            go.AddComponent<MeshFilter>().sharedMesh = mesh;
            go.AddComponent<MeshRenderer>();
            return go;
        }

        static void Cube(Mesh mesh)
        {
            var v = new List<Vector3>();
            var uv = new List<Vector2>();
            var tris = new List<int>();
            Vector3[] normals = { Vector3.forward, Vector3.back, Vector3.up, Vector3.down, Vector3.left, Vector3.right };
            foreach (Vector3 n in normals)
            {
                Vector3 a = Mathf.Abs(n.y) > 0.5f ? Vector3.forward : Vector3.up, b = Vector3.Cross(n, a);
                int start = v.Count;
                for (int i = 0; i < 4; i++)
                {
                    float s = (i & 1) == 0 ? -0.5f : 0.5f, t = (i & 2) == 0 ? -0.5f : 0.5f;
                    v.Add(n * 0.5f + b * s + a * t);
                    uv.Add(new Vector2(s + 0.5f, t + 0.5f));
                }
                tris.AddRange(new[] { start, start + 2, start + 1, start + 2, start + 3, start + 1 });
            }
            mesh.vertices = v.ToArray();
            mesh.uv = uv.ToArray();
            mesh.triangles = tris.ToArray();
        }

        static void Sphere(Mesh mesh)
        {
            // This is a coarse 8-by-12 latitude/longitude grid of radius 0.5, with far fewer
            // vertices than Unity's sphere mesh.
            const int lat = 8, lon = 12;
            var v = new List<Vector3>();
            var uv = new List<Vector2>();
            var tris = new List<int>();
            for (int i = 0; i <= lat; i++)
                for (int j = 0; j <= lon; j++)
                {
                    float th = Mathf.PI * i / lat, ph = 2 * Mathf.PI * j / lon;
                    v.Add(new Vector3(Mathf.Sin(th) * Mathf.Cos(ph), Mathf.Cos(th), Mathf.Sin(th) * Mathf.Sin(ph)) * 0.5f);
                    uv.Add(new Vector2((float)j / lon, 1 - (float)i / lat));
                }
            for (int i = 0; i < lat; i++)
                for (int j = 0; j < lon; j++)
                {
                    int a = i * (lon + 1) + j, b = a + lon + 1;
                    tris.AddRange(new[] { a, a + 1, b, b, a + 1, b + 1 });
                }
            mesh.vertices = v.ToArray();
            mesh.uv = uv.ToArray();
            mesh.triangles = tris.ToArray();
        }
    }
}
