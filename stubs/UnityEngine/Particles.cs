// Stand-in for Unity's ParticleSystem (not Unity's code): alive for its duration after Play; nothing is drawn.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        /// <summary>Seconds of game time a Play keeps the system alive (the main module's duration).</summary>
        public float duration = 1;
        float startedAt = float.NegativeInfinity;

        public void Play() => startedAt = Time.time;
        public bool IsAlive() => Time.time - startedAt < duration;
    }
}
