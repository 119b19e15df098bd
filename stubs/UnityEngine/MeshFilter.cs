// Stand-in for the Unity engine: holds a mesh; the first read of mesh makes the filter's own copy.
namespace UnityEngine
{
    public class MeshFilter : Component
    {
        Mesh shared;
        bool own;

        public Mesh sharedMesh { get => shared; set { shared = value; own = false; } }

        public Mesh mesh
        {
            get
            {
                if (!own)
                {
                    shared = shared == null ? new Mesh() : (Mesh)shared.Copy();
                    own = true;
                }
                return shared;
            }
            set
            {
                shared = value;
                own = true;
            }
        }
    }
}
