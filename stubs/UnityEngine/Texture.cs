// Stand-in for the Unity engine: an image; nothing is drawn, only its size is kept.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected internal set; } = 32;
        public int height { get; protected internal set; } = 32;
    }
}
