// Stand-in for the Unity engine: a box collider.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;

        internal override Vector3 HalfExtents => size * 0.5f;
    }
}
