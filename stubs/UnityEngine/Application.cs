// Stand-in for the Unity engine: the running application, a desktop player.
namespace UnityEngine
{
    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;
        public static bool isWebPlayer => false;
        public static string loadedLevelName => PlayerLoop.LoadedLevel;

        /// <summary>Loads the scene at the end of this frame.</summary>
        public static void LoadLevel(string name) => PlayerLoop.RequestLevel(name);

        /// <summary>Prints the address; nothing is opened.</summary>
        public static void OpenURL(string url) => PlayerLoop.Print("OpenURL " + url);

        public static void Quit() => PlayerLoop.QuitRequested = true;
    }
}
