// Stand-in for the Unity engine: renders a mesh filter's mesh; state only.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
