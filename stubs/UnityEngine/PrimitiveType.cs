// Stand-in for the Unity engine: the built-in shapes.
namespace UnityEngine
{
    public enum PrimitiveType
    {
        Sphere, Capsule, Cylinder, Cube, Plane, Quad,
    }
}
