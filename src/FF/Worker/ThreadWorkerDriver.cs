/*
 * Drives a Worker on its own background thread. The loop runs one Step, logs any exception, sleeps
 * the interval and repeats until Stop clears the volatile running flag. The worker thread records
 * its own managed thread ID so JobCenter can map the thread back to this Worker.
 */
using System;
using System.Threading;

namespace FF.Worker
{
    /// <summary>
    /// 用一个独立的后台线程驱动 Worker：每隔 interval 毫秒执行一帧
    /// </summary>
    public class ThreadWorkerDriver : WorkerDriver
    {
        private readonly int mInterval;
        private Thread mThread;
        private volatile bool mRunning;

        public ThreadWorkerDriver(string name, int interval)
            : base(name)
        {
            // Values below 1 are raised to 1, so 0 or -5 gives a 1 ms interval.
            mInterval = Math.Max(1, interval);
        }

        /// <summary>
        /// 每帧间隔（毫秒）
        /// </summary>
        public int Interval
        {
            get { return mInterval; }
        }

        protected override void DoStart(Worker worker)
        {
            mRunning = true;
            mThread = new Thread(Run);
            // As a background thread, it does not keep the process alive on exit.
            mThread.IsBackground = true;
            mThread.Name = "FFWorker-" + Name;
            mThread.Start(worker);
        }

        private void Run(object state)
        {
            Worker worker = (Worker)state;
            // Set on the worker thread itself, so the ID matches what JobCenter.Current reads
            // there.
            worker.ThreadID = Thread.CurrentThread.ManagedThreadId;
            while (mRunning)
            {
                try
                {
                    worker.Step();
                }
                catch (Exception ex)
                {
                    this.Error(ex);
                }
                // The sleep follows each Step, so a frame takes its Step time plus the interval.
                Thread.Sleep(mInterval);
            }
        }

        protected override void DoStop()
        {
            mRunning = false;
            Thread t = mThread;
            mThread = null;
            // Joining from the worker thread itself would wait on its own exit, so that case is
            // skipped. Otherwise the wait is capped at 1000 ms.
            if (t != null && t != Thread.CurrentThread)
            {
                t.Join(1000);
            }
        }
    }
}
