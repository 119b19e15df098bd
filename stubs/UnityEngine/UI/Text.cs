// Stand-in for the Unity engine: a UI text element; text only.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }
}
