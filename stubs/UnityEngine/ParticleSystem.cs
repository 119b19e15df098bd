// Stand-in for the Unity engine: a particle emitter; state only.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool enableEmission { get; set; } = true;
        public float emissionRate { get; set; } = 10;
        public float gravityModifier { get; set; }
    }
}
