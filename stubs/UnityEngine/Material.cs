// Stand-in for the Unity engine: how a renderer would draw; state only.
namespace UnityEngine
{
    public class Material : Object
    {
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;

        public Material() { }

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader?.name;
        }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            color = source.color;
            mainTexture = source.mainTexture;
            mainTextureOffset = source.mainTextureOffset;
            mainTextureScale = source.mainTextureScale;
        }

        /// <summary>
        /// Ignores the property name; always sets the main scale.
        /// </summary>
        public void SetTextureScale(string propertyName, Vector2 scale) => mainTextureScale = scale;
    }
}
