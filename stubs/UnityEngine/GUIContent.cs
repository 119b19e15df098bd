// Stand-in for the Unity engine: the content of a GUI element.
namespace UnityEngine
{
    public class GUIContent
    {
        public string text { get; set; }
    }
}
