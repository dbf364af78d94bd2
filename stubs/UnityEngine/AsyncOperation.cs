// Stand-in of the Unity engine: AsyncOperation (a scene load, or an unload that is done at once).
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal string level;
        internal float progressValue;
        internal bool isDoneValue;
        public bool allowSceneActivation = true;

        public float progress { get { return progressValue; } }
        internal bool isDone { get { return isDoneValue; } }
    }
}
