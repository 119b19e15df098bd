// Stand-in for the Unity engine: a curve. Its keys come only from scenes, which are not here, and a
// curve without keys evaluates to 0, as in Unity.
namespace UnityEngine
{
    public class AnimationCurve
    {
        public float Evaluate(float time) => 0;
    }
}
