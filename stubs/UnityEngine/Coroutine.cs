// Stand-in for the Unity engine: a running coroutine; yielding one waits for it to end.
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly IEnumerator routine;
        internal bool done;
        object waitingFor;
        float resumeAt;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        /// <summary>Runs the routine up to its next yield, if what it waits for is over.</summary>
        internal void Step()
        {
            if (done) return;
            if (waitingFor is WaitForSeconds && Time.time < resumeAt) return;
            if (waitingFor is Coroutine c && !c.done) return;
            if (waitingFor is WWW w && !w.isDone) return;
            try
            {
                if (!routine.MoveNext())
                {
                    done = true;
                    return;
                }
            }
            catch (System.Exception e)
            {
                done = true;
                PlayerLoop.Report(e);
                return;
            }
            waitingFor = routine.Current;
            if (waitingFor is WaitForSeconds wfs) resumeAt = Time.time + wfs.seconds;
        }
    }
}
