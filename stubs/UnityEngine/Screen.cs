// Stand-in for the Unity engine: the screen size, which the host sets (phone-like portrait by default).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; internal set; } = 720;
        public static int height { get; internal set; } = 1280;
    }
}
