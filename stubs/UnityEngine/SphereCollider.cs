// Stand-in for the Unity engine: a sphere collider, taken as the box around it.
namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;

        internal override Vector3 HalfExtents => Vector3.one * radius;
    }
}
