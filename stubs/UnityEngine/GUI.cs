// Stand-in for the Unity engine: immediate-mode GUI. Nothing is rendered; what is drawn each frame
// is recorded for the host, and a button answers the click that falls inside it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUI
    {
        public class Drawn
        {
            public string Kind;
            public string Text;
            public Rect Rect;
            public Color Color;

            public override string ToString() =>
                string.Format("{0,-7} {1,-34} {2}{3}", Kind, "\"" + (Text ?? "").Replace("\n", "\\n") + "\"", Rect,
                    Color == Color.white ? "" : " " + Color);
        }

        internal static List<Drawn> lastFrame = new List<Drawn>();
        static List<Drawn> frame = new List<Drawn>();
        internal static Vector2? click;

        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static GUISkin skin { get; set; }
        /// <summary>
        /// Only stored in this stub: nothing orders drawing or clicks by it, while Unity draws and
        /// hit-tests lower depths on top.
        /// </summary>
        public static int depth { get; set; }

        internal static void BeginFrame() => frame = new List<Drawn>();
        internal static void EndFrame() => lastFrame = frame;

        internal static void ResetState()
        {
            color = Color.white;
            matrix = Matrix4x4.identity;
            skin = null;
        }

        static Rect Record(string kind, Rect r, string text)
        {
            Vector3 a = matrix.MultiplyPoint(new Vector3(r.xMin, r.yMin)), b = matrix.MultiplyPoint(new Vector3(r.xMax, r.yMin));
            Vector3 c = matrix.MultiplyPoint(new Vector3(r.xMin, r.yMax)), d = matrix.MultiplyPoint(new Vector3(r.xMax, r.yMax));
            float x0 = Mathf.Min(Mathf.Min(a.x, b.x), Mathf.Min(c.x, d.x)), x1 = Mathf.Max(Mathf.Max(a.x, b.x), Mathf.Max(c.x, d.x));
            float y0 = Mathf.Min(Mathf.Min(a.y, b.y), Mathf.Min(c.y, d.y)), y1 = Mathf.Max(Mathf.Max(a.y, b.y), Mathf.Max(c.y, d.y));
            var screen = new Rect(x0, y0, x1 - x0, y1 - y0);
            frame.Add(new Drawn { Kind = kind, Text = text, Rect = screen, Color = color });
            return screen;
        }

        public static void Label(Rect position, string text) => Record("label", position, text);

        /// <summary>
        /// The style is ignored in this stub, while Unity lays the text out with it.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) => Record("label", position, text);

        public static void DrawTexture(Rect position, Texture image) => Record("texture", position, image ? image.name : "");

        public static bool Button(Rect position, string text, GUIStyle style) => Hit(Record("button", position, text));

        public static bool Button(Rect position, Texture image, GUIStyle style) => Hit(Record("button", position, image ? image.name : ""));

        /// <summary>The first button drawn under the click takes it.</summary>
        static bool Hit(Rect r)
        {
            if (click is Vector2 p && r.Contains(p))
            {
                click = null;
                return true;
            }
            return false;
        }
    }
}
