// Stand-in for the Unity engine: platform names.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsPlayer, OSXPlayer, LinuxPlayer, IPhonePlayer, Android,
    }
}
