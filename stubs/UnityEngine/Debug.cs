// Stand-in for the Unity engine: the log.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => PlayerLoop.Print("Log: " + message);
        public static void LogWarning(object message) => PlayerLoop.Print("Warning: " + message);
        public static void LogError(object message) => PlayerLoop.Print("Error: " + message);
        /// <summary>
        /// Does nothing in this stub; in Unity it pauses the Editor.
        /// </summary>
        public static void Break() { }
    }
}
