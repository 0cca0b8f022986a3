/*
 * A coroutine-style job: each Step call from its Worker advances an IEnumerator<Yieldable> until
 * it yields something unfinished. That Yieldable is then polled with OnFrame on later frames until
 * it reports Finished. Yielding a Job starts it on the yielder's Worker if needed and waits for
 * it. TransferTo and TransferBack move the job between Workers with a stack of previous Workers. A
 * job ends when the routine runs out, when a yielded object has FinishJob set, on Cancel, or on an
 * exception. Finish records the exception, disposes the routine and sets Finished last.
 */
using System;
using System.Collections.Generic;

namespace FF.Worker
{
    /// <summary>
    /// 作业：由 Worker 按帧推进的一个 IEnumerator&lt;Yieldable&gt;。
    /// 自身也是 Yieldable，结束后等待它的作业继续。
    /// </summary>
    public class Job : Yieldable, Cancelable
    {
        private IEnumerator<Yieldable> mRoutine;
        private volatile bool mFinished;
        private volatile bool mCanceled;
        private volatile bool mStarted;
        private volatile Worker mWorker;
        /// <summary>
        /// Holds the Yieldable that was still unfinished when yielded. Step calls its OnFrame every
        /// frame until it finishes.
        /// </summary>
        private Yieldable mWaiting;
        /// <summary>
        /// Created on first transfer. Nested transfers push one Worker each, and TransferBack pops
        /// them in reverse order.
        /// </summary>
        private Stack<Worker> mTransferStack;
        private Exception mException;
        private readonly string mName;

        public Job(IEnumerator<Yieldable> routine)
            : this(routine, null)
        {
        }

        public Job(IEnumerator<Yieldable> routine, string name)
        {
            if (routine == null)
            {
                throw new ArgumentNullException("routine");
            }
            mRoutine = routine;
            // Without a name, the routine's runtime type name is used for logs and ToString.
            mName = name ?? routine.GetType().Name;
        }

        public string Name
        {
            get { return mName; }
        }

        /// <summary>
        /// 当前执行本作业的 Worker
        /// </summary>
        public Worker Worker
        {
            get { return mWorker; }
        }

        public bool Started
        {
            get { return mStarted; }
        }

        public bool Finished
        {
            get { return mFinished; }
        }

        public bool Canceled
        {
            get { return mCanceled; }
        }

        /// <summary>
        /// 作业执行中抛出的异常（没有则为 null）
        /// </summary>
        public Exception Exception
        {
            get { return mException; }
        }

        /// <summary>
        /// 取消作业：下一帧起不再推进，并视为结束
        /// </summary>
        public void Cancel()
        {
            // Only sets the flag. The job becomes Finished when its Worker next steps it, either
            // before resuming or between consecutive yields.
            mCanceled = true;
        }

        /// <summary>
        /// 在指定 Worker 上开始执行（已开始的作业忽略）
        /// </summary>
        public Job Start(Worker worker)
        {
            if (mStarted)
            {
                return this;
            }
            // The flag makes a second Start a no-op, so the job is never queued on two Workers.
            mStarted = true;
            worker.Add(this);
            return this;
        }

        /// <summary>
        /// 在当前 Worker（不在 Worker 中时为 MAIN）上开始执行
        /// </summary>
        public Job Start()
        {
            return Start(JobCenter.Ins.CurrentOrMain);
        }

        bool Yieldable.FinishJob
        {
            get { return false; }
        }

        void Yieldable.OnYield(Job job, Worker worker)
        {
            // Jobs.NewJob 创建的作业在被 yield 时才开始，在父作业所在的 Worker 上执行
            if (!mStarted)
            {
                // Because FinishJob is false and Finished stays false until the child ends, the
                // parent then waits in mWaiting for this job.
                Start(worker);
            }
        }

        void Yieldable.OnFrame(Job job, Worker worker)
        {
        }

        internal void SetWorker(Worker worker)
        {
            // Called by Worker.Add, which marks the job started even when it was queued directly
            // rather than through Start.
            mStarted = true;
            mWorker = worker;
        }

        /// <summary>
        /// 转到另一个 Worker 执行，记住原来的 Worker 以便 TransferEnd 返回
        /// </summary>
        internal void TransferTo(Worker target)
        {
            Worker from = mWorker;
            if (target == null || target == from)
            {
                return;
            }
            if (mTransferStack == null)
            {
                mTransferStack = new Stack<Worker>();
            }
            // The previous Worker is pushed before target.Add switches mWorker. Step then sees the
            // change and returns, the old Worker drops the job, and the target picks it up next
            // frame. For example, a job on MAIN transferred to ASSISTANT leaves MAIN on the stack.
            mTransferStack.Push(from);
            target.Add(this);
        }

        /// <summary>
        /// 回到转移前的 Worker
        /// </summary>
        internal void TransferBack()
        {
            if (mTransferStack == null || mTransferStack.Count == 0)
            {
                return;
            }
            Worker back = mTransferStack.Pop();
            // The Worker is popped even when it equals the current one. In that case nothing is
            // queued and the job keeps running where it is.
            if (back != null && back != mWorker)
            {
                back.Add(this);
            }
        }

        /// <summary>
        /// 推进一帧。返回 true 表示作业已结束
        /// </summary>
        internal bool Step(Worker worker)
        {
            if (mFinished)
            {
                return true;
            }
            if (mCanceled)
            {
                Finish(null);
                return true;
            }
            try
            {
                // After a pending wait finishes, the routine is resumed in the same frame unless
                // the wait has FinishJob set.
                if (mWaiting != null)
                {
                    Yieldable waiting = mWaiting;
                    waiting.OnFrame(this, worker);
                    if (!waiting.Finished)
                    {
                        return false;
                    }
                    mWaiting = null;
                    if (waiting.FinishJob)
                    {
                        Finish(null);
                        return true;
                    }
                }

                // 已经结束的等待对象不再占用一帧；防止死循环设上限
                for (int guard = 0; guard < 10000; guard++)
                {
                    if (mCanceled)
                    {
                        Finish(null);
                        return true;
                    }
                    // Consecutive yields that are already finished do not cost a frame. The guard
                    // caps this at 10000 per Step, after which the job resumes next frame.
                    if (!mRoutine.MoveNext())
                    {
                        Finish(null);
                        return true;
                    }
                    Yieldable y = mRoutine.Current;
                    if (y == null)
                    {
                        // Yielding null simply waits one frame.
                        return false;
                    }
                    y.OnYield(this, worker);
                    // Checked before Finished because a transfer yield has already queued the job
                    // elsewhere. Continuing here would run it on the wrong Worker.
                    if (mWorker != worker)
                    {
                        // 已转到其他 Worker，由其继续
                        return false;
                    }
                    if (!y.Finished)
                    {
                        mWaiting = y;
                        return false;
                    }
                    if (y.FinishJob)
                    {
                        Finish(null);
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                this.Error("作业 {0} 执行出错: {1}", mName, ex);
                Finish(ex);
                return true;
            }
        }

        private void Finish(Exception ex)
        {
            mException = ex;
            mWaiting = null;
            mTransferStack = null;
            try
            {
                mRoutine.Dispose();
            }
            catch (Exception)
            {
            }
            // Disposal errors are swallowed so that Finished is always set. Because mFinished is
            // volatile and written last, a thread that sees it true also sees the stored
            // exception.
            mFinished = true;
        }

        /// <summary>
        /// Allows "job &amp; other" and "job | other" to build the wait-all and wait-one
        /// combinations.
        /// </summary>
        public static FF.Worker.Yield.WaitAll operator &(Job a, Yieldable b)
        {
            return Jobs.WaitAll(a, b);
        }

        public static FF.Worker.Yield.WaitOne operator |(Job a, Yieldable b)
        {
            return Jobs.WaitOne(a, b);
        }

        public override string ToString()
        {
            return "Job[" + mName + "]";
        }
    }
}
