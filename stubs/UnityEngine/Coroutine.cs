// Stand-in of the Unity engine: Coroutine and the yield instructions.
using System;
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal bool stopped;
        internal Coroutine waiter; // the coroutine that waits for this one
        internal object wait;      // what the routine yielded last
        internal int mark;         // frame, fixed step or end-of-frame count when it yielded
        internal double resumeAt;  // WaitForSeconds: scaled time to go on

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Step()
        {
            if (stopped || done) return;
            bool more;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Engine.LogException(e);
                more = false;
            }
            if (stopped) return;
            if (!more)
            {
                done = true;
                Coroutine w = waiter;
                waiter = null;
                if (w != null && !w.stopped && Object.Alive(w.owner)) w.Step();
                return;
            }
            wait = routine.Current;
            mark = Time.frameCount;
            if (wait is WaitForSeconds) resumeAt = Time.timeValue + ((WaitForSeconds)wait).seconds;
            else if (wait is WaitForFixedUpdate) mark = Engine.fixedSteps;
            else if (wait is WaitForEndOfFrame) mark = Engine.endOfFrames;
            else if (wait is IEnumerator) wait = WaitFor(owner.StartCoroutine((IEnumerator)wait));
            else if (wait is Coroutine) wait = WaitFor((Coroutine)wait);
        }

        // Waits for another coroutine: resumed by it when it ends, or next frame if it has ended.
        object WaitFor(Coroutine other)
        {
            if (other == null || other.done) return null;
            other.waiter = this;
            return other;
        }
    }
}
