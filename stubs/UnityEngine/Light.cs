// Stand-in for the Unity engine: a light; state only.
namespace UnityEngine
{
    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1;
    }
}
