// Stand-in for the Unity engine: how GUI text is laid out.
namespace UnityEngine
{
    public class GUIStyle
    {
        public string name = "";
        public int fontSize { get; set; }
        public TextAnchor alignment { get; set; }
        public bool wordWrap { get; set; }

        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            name = other.name;
            fontSize = other.fontSize;
            alignment = other.alignment;
            wordWrap = other.wordWrap;
        }

        /// <summary>
        /// Gives a new empty style that carries only the name; Unity looks the name up in GUI.skin.
        /// </summary>
        public static implicit operator GUIStyle(string str) => new GUIStyle { name = str };
    }
}
