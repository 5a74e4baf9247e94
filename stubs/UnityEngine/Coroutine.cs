// Stand-in for Unity's coroutines: YieldInstruction, WaitForSeconds and the running Coroutine.
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour _owner;
        private readonly IEnumerator _routine;
        private int _resumeFrame;
        private float _resumeTime;
        internal bool _done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            _owner = owner;
            _routine = routine;
        }

        // Runs the routine up to its next yield. It resumes on a later frame, as in Unity; after a WaitForSeconds, once
        // that much game time has passed.
        internal void Step()
        {
            if (_done || Time.frameCount < _resumeFrame || Time.time < _resumeTime)
            {
                return;
            }
            bool more;
            try
            {
                more = _routine.MoveNext();
            }
            catch (System.Exception e)
            {
                PlayerLoop.Report(e);
                _done = true;
                return;
            }
            if (!more)
            {
                _done = true;
                return;
            }
            _resumeFrame = Time.frameCount + 1;
            if (_routine.Current is WaitForSeconds wait)
            {
                _resumeTime = Time.time + wait._seconds;
            }
        }
    }
}
