// Stand-in for Unity's coroutines: YieldInstruction, WaitForSeconds and the running Coroutine.
using System.Collections;
using System.Collections.Generic;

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
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private float _resumeTime = -1f;
        internal bool _done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            _owner = owner;
            _stack.Push(routine);
        }

        // Runs the routine up to its next yield; a WaitForSeconds holds it until that much game time has passed.
        internal void Step()
        {
            if (_done || Time.time < _resumeTime)
            {
                return;
            }
            while (_stack.Count > 0)
            {
                IEnumerator top = _stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (System.Exception e)
                {
                    PlayerLoop.Report(e);
                    _done = true;
                    return;
                }
                if (!more)
                {
                    _stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    _stack.Push(nested);
                    continue;
                }
                if (top.Current is WaitForSeconds wait)
                {
                    _resumeTime = Time.time + wait._seconds;
                }
                return;
            }
            _done = true;
        }
    }
}
