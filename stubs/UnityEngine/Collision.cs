// Stand-in for the Unity engine: what a script is told of a contact.
namespace UnityEngine
{
    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Vector3 relativeVelocity { get; internal set; }
    }
}
