// Stand-in of the Unity engine: AudioClip, a sound of some length that is never heard.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal float lengthValue;

        public float length { get { return lengthValue; } }
    }
}
