// Stand-in for the Unity engine: friction and bounce of a collider; kept, not simulated.
namespace UnityEngine
{
    public class PhysicMaterial : Object
    {
    }
}
