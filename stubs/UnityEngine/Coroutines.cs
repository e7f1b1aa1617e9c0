// Stand-in for Unity's coroutine types: YieldInstruction, WaitForSeconds (scaled time) and Coroutine (the running routine).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float mSeconds;
        public WaitForSeconds(float seconds) { mSeconds = seconds; }
    }

    /// <summary>A routine started by StartCoroutine; yield it to wait for it to finish.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour mOwner;
        internal bool mDone;
        readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        int mWakeFrame;
        double mWakeTime;
        Coroutine mWaitFor;
        AsyncOperation mWaitOp;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            mOwner = owner;
            mStack.Push(routine);
        }

        /// <summary>The method an iterator came from: "&lt;TreeMove&gt;d__5" gives TreeMove.</summary>
        static string RoutineName(IEnumerator routine)
        {
            string n = routine.GetType().Name;
            int a = n.IndexOf('<'), b = n.IndexOf('>');
            return a >= 0 && b > a ? n.Substring(a + 1, b - a - 1) : n;
        }

        internal bool Ready => !mDone && Time.frameCount >= mWakeFrame && Time.sTime + 1e-6 >= mWakeTime
            && (mWaitFor == null || mWaitFor.mDone) && (mWaitOp == null || mWaitOp.isDone);

        /// <summary>Runs the routine to its next yield (nested routines run in place).</summary>
        internal void Advance()
        {
            mWaitFor = null;
            mWaitOp = null;
            mWakeTime = 0;
            while (!mDone)
            {
                if (mStack.Count == 0) { mDone = true; return; }
                IEnumerator top = mStack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    EngineHost.LogException(e, mOwner, RoutineName(top));
                    mDone = true;
                    return;
                }
                if (mDone) return;
                if (!moved) { mStack.Pop(); continue; }
                mWakeFrame = Time.frameCount + 1;
                switch (top.Current)
                {
                    case WaitForSeconds w: mWakeTime = Time.sTime + w.mSeconds; return;
                    case Coroutine c: if (c.mDone) continue; mWaitFor = c; return;
                    case AsyncOperation op: if (op.isDone) continue; mWaitOp = op; return;
                    case IEnumerator inner: mStack.Push(inner); continue;
                    default: return;
                }
            }
        }
    }
}
