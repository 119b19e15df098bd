// Stand-in for the Unity engine: a set of GUI styles.
namespace UnityEngine
{
    public class GUISkin : Object
    {
        public GUIStyle label { get; set; } = new GUIStyle { name = "label" };
        public GUIStyle button { get; set; } = new GUIStyle { name = "button" };

        internal override Object Copy()
        {
            var copy = (GUISkin)base.Copy();
            copy.label = new GUIStyle(label);
            copy.button = new GUIStyle(button);
            return copy;
        }
    }
}
