// Stand-in for Unity coroutines: a routine advances once a frame and waits on what it yields
// (null, WaitForSeconds, WaitForSecondsRealtime, WaitUntil/WaitWhile, a nested IEnumerator,
// another Coroutine, an AsyncOperation).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
        internal virtual bool Waiting()
        {
            return false;
        }
    }

    public class Coroutine : YieldInstruction
    {
        private readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object waitingOn;
        internal readonly IEnumerator root;
        internal readonly string methodName;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            root = routine;
            methodName = routine.GetType().Name.Split('>')[0].TrimStart('<');
            stack.Push(routine);
        }

        internal override bool Waiting()
        {
            return !done;
        }

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
        }

        /// <summary>Advances the routine until it yields something that is still waiting.</summary>
        internal void Step()
        {
            while (!done)
            {
                if (waitingOn != null)
                {
                    if (IsWaiting(waitingOn)) return;
                    waitingOn = null;
                }
                IEnumerator top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    if (stack.Count == 0) Stop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                waitingOn = y ?? NextFrame.Instance;
                if (!(y is Coroutine) && !(y is AsyncOperation)) return;
            }
        }

        private static bool IsWaiting(object y)
        {
            if (y is YieldInstruction yi) return yi.Waiting();
            if (y is CustomYieldInstruction cy) return cy.keepWaiting;
            return false;
        }

        private class NextFrame : YieldInstruction
        {
            public static readonly NextFrame Instance = new NextFrame();
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        private readonly float until;

        public WaitForSeconds(float seconds)
        {
            until = Time.time + seconds;
        }

        internal override bool Waiting()
        {
            return Time.time + 1e-4f < until;
        }
    }

    /// <summary>
    /// This waits like null, until the next frame's step; Unity resumes it at the end of the
    /// current frame.
    /// </summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>
    /// Unlike Unity's, this is not an IEnumerator; Step reads keepWaiting directly.
    /// </summary>
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly float until;

        public WaitForSecondsRealtime(float seconds)
        {
            until = Time.realtimeSinceStartup + seconds;
        }

        public override bool keepWaiting
        {
            get { return Time.realtimeSinceStartup + 1e-4f < until; }
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return !predicate(); }
        }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;

        public WaitWhile(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return predicate(); }
        }
    }
}
