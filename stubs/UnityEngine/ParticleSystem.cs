// Stand-in of the Unity engine: ParticleSystem, emitting nothing; it is alive for its duration once played.
namespace UnityEngine
{
    /// <summary>
    /// Unity's Stop lets existing particles live on and keeps IsAlive true, but here Stop ends it
    /// at once.
    /// </summary>
    public sealed class ParticleSystem : Component
    {
        internal float duration = 5f;
        bool playing;
        double startedAt;

        public void Play()
        {
            playing = true;
            startedAt = Time.timeValue;
        }

        public void Stop()
        {
            playing = false;
        }

        public bool IsAlive(bool withChildren)
        {
            if (playing && Time.timeValue < startedAt + duration) return true;
            if (!withChildren) return false;
            foreach (Transform child in transform)
            {
                ParticleSystem ps = child.GetComponent<ParticleSystem>();
                if (ps != null && ps.IsAlive(true)) return true;
            }
            return false;
        }
    }
}
