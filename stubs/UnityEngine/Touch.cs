// Stand-in for the Unity engine: one touch on a touch screen.
namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position { get; set; }
    }
}
