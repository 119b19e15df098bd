// Stand-in for the Unity engine: draws an object; state only. Reading material gives the object its
// own copy, as in Unity.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] shared = { new Material() };
        bool own;

        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get => shared[0]; set => shared = new[] { value }; }

        public Material material
        {
            get
            {
                if (!own) materials = materials;
                return shared[0];
            }
            set
            {
                shared = new[] { value };
                own = true;
            }
        }

        public Material[] materials
        {
            get
            {
                if (!own)
                {
                    shared = System.Array.ConvertAll(shared, m => m == null ? null : new Material(m));
                    own = true;
                }
                return (Material[])shared.Clone();
            }
            set
            {
                shared = (Material[])value.Clone();
                own = true;
            }
        }
    }
}
