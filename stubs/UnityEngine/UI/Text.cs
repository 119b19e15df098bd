// Stand-in for the Unity engine: a UI text element; its text is recorded as drawn over the screen.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = "";

        void OnGUI() => GUI.Label(new Rect(0, 0, Screen.width, Screen.height), text);
    }
}
