// Stand-in of the Unity engine: Animator, remembering the state it was told to play.
namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        internal string state;

        public void Play(string stateName)
        {
            state = stateName;
        }
    }
}
