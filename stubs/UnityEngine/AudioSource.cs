// Stand-in of the Unity engine: AudioSource, silent; it counts as playing until the clip's length has passed.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool playOnAwake = true;
        bool playing;
        double endAt;
        double oneShotEnd;

        public bool isPlaying
        {
            get
            {
                double now = Engine.unscaledTime;
                return (playing && (loop && clip != null || now < endAt)) || now < oneShotEnd;
            }
        }

        public void Play()
        {
            PlayDelayed(0f);
        }

        public void PlayDelayed(float delay)
        {
            playing = true;
            // Pitch is ignored, so the clip always counts as lasting its plain length, while in
            // Unity pitch changes how long it plays.
            endAt = clip == null ? 0 : Engine.unscaledTime + delay + clip.length;
        }

        public void Stop()
        {
            playing = false;
            oneShotEnd = 0;
        }

        public void Pause()
        {
            playing = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null) return;
            double end = Engine.unscaledTime + clip.length;
            if (end > oneShotEnd) oneShotEnd = end;
        }

        // Like Unity: a temporary object plays the clip and is destroyed when it has ended.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            if (clip == null) return;
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
            Destroy(go, clip.length);
        }
    }
}
