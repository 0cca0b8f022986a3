// Stand-in for Unity's coroutine types (Coroutine, YieldInstruction, WaitForSeconds, WaitForSecondsRealtime,
// WaitForEndOfFrame, CustomYieldInstruction, AsyncOperation): called members only.
// A coroutine is a stack of IEnumerators: yielding an IEnumerator runs it nested; the frame loop resumes the top.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        private readonly MonoBehaviour mOwner;
        internal readonly IEnumerator mRoot;
        internal string mMethodName;
        private readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        private object mWaitFor;
        private int mResumeFrame;
        private float mResumeTime;
        private bool mFinished;
        private bool mRunning;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            mOwner = owner;
            mRoot = routine;
            mStack.Push(routine);
        }

        internal bool Finished
        {
            get { return mFinished; }
        }

        internal void Stop()
        {
            if (!mFinished)
            {
                mFinished = true;
                mStack.Clear();
                Engine.RemoveCoroutine(this);
                mOwner.mCoroutines.Remove(this);
            }
        }

        internal bool ReadyToResume(bool endOfFrame)
        {
            if (mRunning)
            {
                return false;
            }
            if (mWaitFor is WaitForEndOfFrame)
            {
                return endOfFrame && Time.frameCount >= mResumeFrame;
            }
            if (endOfFrame)
            {
                return false;
            }
            if (Time.frameCount < mResumeFrame)
            {
                return false;
            }
            if (mWaitFor is WaitForSeconds)
            {
                return Time.time >= mResumeTime;
            }
            Coroutine other = mWaitFor as Coroutine;
            if (other != null)
            {
                return other.mFinished;
            }
            AsyncOperation op = mWaitFor as AsyncOperation;
            if (op != null)
            {
                return op.isDone;
            }
            return true;
        }

        internal void Advance()
        {
            if (mFinished)
            {
                return;
            }
            if (mOwner == null)
            {
                Stop();
                return;
            }
            mRunning = true;
            try
            {
                while (mStack.Count > 0)
                {
                    IEnumerator top = mStack.Peek();
                    bool more;
                    try
                    {
                        more = top.MoveNext();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e, mOwner);
                        Stop();
                        return;
                    }
                    if (mFinished)
                    {
                        return;
                    }
                    if (!more)
                    {
                        mStack.Pop();
                        continue;
                    }
                    object y = top.Current;
                    IEnumerator nested = y as IEnumerator;
                    if (nested != null)
                    {
                        mStack.Push(nested);
                        continue;
                    }
                    Wait(y);
                    return;
                }
                Stop();
            }
            finally
            {
                mRunning = false;
            }
        }

        private void Wait(object y)
        {
            mWaitFor = y;
            WaitForSeconds w = y as WaitForSeconds;
            if (y is WaitForEndOfFrame)
            {
                mResumeFrame = Engine.InEndOfFrame ? Time.frameCount + 1 : Time.frameCount;
            }
            else if (w != null)
            {
                mResumeFrame = Time.frameCount + 1;
                mResumeTime = Time.time + w.mSeconds;
            }
            else if (y is Coroutine || y is AsyncOperation)
            {
                mResumeFrame = Time.frameCount;
            }
            else
            {
                mResumeFrame = Time.frameCount + 1;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float mSeconds;

        public WaitForSeconds(float seconds)
        {
            mSeconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    // An IEnumerator that keeps the coroutine waiting while keepWaiting is true.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public virtual void Reset()
        {
        }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private float mEnd;

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
            // The end time is fixed here at construction, so setting waitTime afterwards does not
            // change how long the wait lasts. Unity's WaitForSecondsRealtime reads waitTime when
            // the wait begins.
            mEnd = Time.realtimeSinceStartup + time;
        }

        public float waitTime { get; set; }

        public override bool keepWaiting
        {
            get { return Time.realtimeSinceStartup < mEnd; }
        }
    }

    // Something finishing in a later frame (a scene load, a resource load, a web request).
    public class AsyncOperation : YieldInstruction
    {
        private bool mDone;
        private float mProgress;
        private Action<AsyncOperation> mCompleted;

        public bool isDone
        {
            get { return mDone; }
        }

        public float progress
        {
            get { return mDone ? 1f : mProgress; }
        }

        public bool allowSceneActivation { get; set; }

        public int priority { get; set; }

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (mDone)
                {
                    value(this);
                }
                else
                {
                    mCompleted += value;
                }
            }
            remove
            {
                mCompleted -= value;
            }
        }

        public AsyncOperation()
        {
            allowSceneActivation = true;
        }

        internal void SetProgress(float p)
        {
            mProgress = p;
        }

        internal void Complete()
        {
            if (mDone)
            {
                return;
            }
            mDone = true;
            Action<AsyncOperation> c = mCompleted;
            mCompleted = null;
            if (c != null)
            {
                c(this);
            }
        }
    }
}
