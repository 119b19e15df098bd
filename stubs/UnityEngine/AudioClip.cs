// Stand-in for the Unity engine: a sound; no sound is played.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
