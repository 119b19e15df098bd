// Stand-in for the Unity engine: something a coroutine can wait for.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
