// Stand-in for Unity's Coroutine (not Unity): a routine that the frame loop resumes.
using System;
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done;
        internal object wait;
        internal int frame, stamp;
        internal double until;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Ready(int phase)
        {
            if (wait is WaitForFixedUpdate) return phase == Engine.FixedPhase && stamp < Time.frameCount * 10 + Engine.FixedPhase;
            if (phase != Engine.NullPhase || frame >= Time.frameCount) return false;
            // Any other yielded value, such as a nested Coroutine or WaitForEndOfFrame, resumes on
            // the next frame here, whereas Unity waits for the nested routine to finish or for the
            // end of the frame.
            return !(wait is WaitForSeconds) || Engine.time + 1e-6 >= until;
        }

        internal void Step()
        {
            try
            {
                if (!routine.MoveNext())
                {
                    done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                Engine.Report(e);
                done = true;
                return;
            }
            wait = routine.Current;
            frame = Time.frameCount;
            stamp = frame * 10 + Engine.phase;
            if (wait is WaitForSeconds w) until = Engine.time + w.seconds;
        }
    }
}
