// Stand-in for the Unity engine: a 2D image; placeholders are plain white.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        public Texture2D() { }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public Color GetPixelBilinear(float u, float v) => Color.white;
    }
}
