// Stand-in for the Unity engine: layer names, from a small fixed table.
namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player" };

        public static int NameToLayer(string layerName) => System.Array.IndexOf(names, layerName);
    }
}
