/*
 * A job runner advanced one frame at a time by its driver. Any thread may queue jobs through Add
 * into a concurrent queue. Step drains that queue into a list owned by the stepping thread,
 * advances each job once, and drops jobs that finished or moved to another Worker. While Step
 * runs, a thread-static records this Worker as the current one. After Dispose, Step does nothing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace FF.Worker
{
    /// <summary>
    /// 执行作业的工作者：由其 WorkerDriver 每帧调用 Step 推进所有作业
    /// </summary>
    public class Worker
    {
        /// <summary>
        /// One value per thread, saved and restored around Step. A Step nested on the same thread
        /// therefore leaves the outer Worker current when it returns.
        /// </summary>
        [ThreadStatic]
        private static Worker sStepping;

        private readonly string mName;
        /// <summary>
        /// Jobs added during a frame, including by running jobs, wait here until the next Step
        /// drains them.
        /// </summary>
        private readonly ConcurrentQueue<Job> mIncoming = new ConcurrentQueue<Job>();
        private readonly List<Job> mJobs = new List<Job>();
        /// <summary>
        /// -1 means no driver has reported a thread yet.
        /// </summary>
        private volatile int mThreadID = -1;
        private long mFrameCount;
        private volatile bool mDisposed;

        private readonly WorkerDriver mDriver;

        public Worker(string name)
            : this(name, null)
        {
        }

        public Worker(string name, WorkerDriver driver)
        {
            mName = name;
            mDriver = driver;
        }

        public WorkerDriver Driver
        {
            get { return mDriver; }
        }

        private static readonly System.Diagnostics.Stopwatch sClock = System.Diagnostics.Stopwatch.StartNew();

        /// <summary>
        /// 本 Worker 的时钟（秒），由驱动决定：引擎驱动时为引擎的帧时间，线程驱动时为真实时间
        /// </summary>
        public double GetTime(bool realTime)
        {
            // Without a driver, the time comes from a shared Stopwatch and realTime is ignored.
            return mDriver != null ? mDriver.GetTime(realTime) : sClock.Elapsed.TotalSeconds;
        }

        public string Name
        {
            get { return mName; }
        }

        /// <summary>
        /// 执行本 Worker 的线程编号
        /// </summary>
        public int ThreadID
        {
            get { return mThreadID; }
            set { mThreadID = value; }
        }

        /// <summary>
        /// 已执行的帧数
        /// </summary>
        public long FrameCount
        {
            get { return mFrameCount; }
        }

        /// <summary>
        /// 正在执行或等待执行的作业数
        /// </summary>
        public int JobCount
        {
            get { return mJobs.Count + mIncoming.Count; }
        }

        /// <summary>
        /// 当前线程正在 Step 的 Worker（不在 Step 中时为 null）
        /// </summary>
        public static Worker Stepping
        {
            get { return sStepping; }
        }

        /// <summary>
        /// 加入一个作业，下一帧开始执行（线程安全）
        /// </summary>
        public void Add(Job job)
        {
            // The job's Worker is switched before queueing, so a Step on its previous Worker sees
            // the change and drops it.
            job.SetWorker(this);
            mIncoming.Enqueue(job);
        }

        /// <summary>
        /// 创建并加入一个作业
        /// </summary>
        public Job RunJob(IEnumerator<Yieldable> routine)
        {
            Job job = new Job(routine);
            Add(job);
            return job;
        }

        /// <summary>
        /// 推进一帧：只能由驱动本 Worker 的线程调用
        /// </summary>
        public void Step()
        {
            if (mDisposed)
            {
                return;
            }
            Worker old = sStepping;
            sStepping = this;
            try
            {
                // The count rises at the start of every non-disposed Step, including frames with
                // no jobs.
                mFrameCount++;
                Job incoming;
                while (mIncoming.TryDequeue(out incoming))
                {
                    mJobs.Add(incoming);
                }
                for (int i = 0; i < mJobs.Count; i++)
                {
                    Job job = mJobs[i];
                    // A job transferred away while waiting in this list is dropped without being
                    // stepped.
                    if (job.Worker != this)
                    {
                        mJobs[i] = null;
                        continue;
                    }
                    bool done = job.Step(this);
                    // A job that moved during its own Step, for example via TransferTo, has
                    // already been queued on the target. Here it is only removed.
                    if (done || job.Worker != this)
                    {
                        mJobs[i] = null;
                    }
                }
                // Slots are nulled during the loop and compacted once here, which keeps indexes
                // stable while iterating.
                mJobs.RemoveAll(j => j == null);
            }
            finally
            {
                sStepping = old;
            }
        }

        /// <summary>
        /// 取消并丢弃所有作业
        /// </summary>
        public void Dispose()
        {
            mDisposed = true;
            Job job;
            while (mIncoming.TryDequeue(out job))
            {
                // Cancelling only sets each job's flag. Later Steps on this Worker return
                // immediately.
                job.Cancel();
            }
            foreach (Job j in mJobs)
            {
                if (j != null)
                {
                    j.Cancel();
                }
            }
            mJobs.Clear();
        }

        public override string ToString()
        {
            return "Worker[" + mName + "]";
        }
    }
}
