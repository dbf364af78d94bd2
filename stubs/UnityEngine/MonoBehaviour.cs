// Stand-in of the Unity engine: MonoBehaviour (coroutines, print; messages are sent by Engine).
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool live; // OnEnable sent and OnDisable not yet

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.coroutines)
            {
                if (c.owner == this) c.stopped = true;
            }
        }

        public void StopCoroutine(Coroutine routine)
        {
            routine.stopped = true;
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
