// Stand-in for the Unity engine: keys and mouse as the host pressed them; a press is down for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pendingDown = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pendingUp = new HashSet<KeyCode>();
        internal static Vector2? pendingMouse;
        internal static bool pendingRelease;
        static bool mouseHeld, mouseDown;

        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// Always empty, unlike Unity.
        /// </summary>
        public static Touch[] touches => new Touch[0];

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// Only button 0 ever reads as pressed; Unity tracks others too.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        internal static void BeginFrame()
        {
            down.Clear();
            foreach (KeyCode k in pendingUp) held.Remove(k);
            foreach (KeyCode k in pendingDown)
                if (held.Add(k)) down.Add(k);
            pendingDown.Clear();
            pendingUp.Clear();
            mouseDown = false;
            if (pendingRelease) mouseHeld = false;
            pendingRelease = false;
            if (pendingMouse is Vector2 p)
            {
                mousePosition = new Vector3(p.x, Screen.height - p.y, 0);
                mouseDown = !mouseHeld;
                mouseHeld = true;
            }
            pendingMouse = null;
        }

        internal static void Reset()
        {
            held.Clear();
            down.Clear();
            pendingDown.Clear();
            pendingUp.Clear();
            pendingMouse = null;
            pendingRelease = mouseHeld = mouseDown = false;
        }
    }
}
