/*
 * A process-wide registry of named Workers and their drivers. Init starts the main driver first,
 * and it becomes MainWorker, then the optional others. Each Worker is stored by its driver's name.
 * Jobs are dispatched to a named Worker or to the calling context, found first through
 * Worker.Stepping and then by matching thread IDs, and falling back to MainWorker. Dispose stops
 * every driver, cancels the Workers' jobs and clears the singleton so that Ins builds a new one.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace FF.Worker
{
    /// <summary>
    /// 作业中心：管理具名的 Worker（主 Worker 一般叫 MAIN），分派作业
    /// </summary>
    public sealed class JobCenter : IDisposable
    {
        private static JobCenter sIns;
        private static readonly object sLock = new object();

        private readonly Dictionary<string, Worker> mWorkers = new Dictionary<string, Worker>();
        private readonly List<WorkerDriver> mDrivers = new List<WorkerDriver>();
        private Worker mMain;
        private bool mInited;

        private JobCenter()
        {
        }

        public static JobCenter Ins
        {
            get
            {
                // The lock makes lazy creation and Dispose's reset of sIns safe across threads.
                lock (sLock)
                {
                    if (sIns == null)
                    {
                        sIns = new JobCenter();
                    }
                    return sIns;
                }
            }
        }

        public bool Inited
        {
            get { return mInited; }
        }

        public Worker MainWorker
        {
            get { return mMain; }
        }

        /// <summary>
        /// 初始化：mainDriver 驱动主 Worker，others 驱动其他 Worker；各 Worker 以驱动的名字命名
        /// </summary>
        public void Init(WorkerDriver mainDriver, WorkerDriver[] others)
        {
            if (mInited)
            {
                throw new InvalidOperationException("JobCenter 已经初始化");
            }
            // The flag is set before any driver starts, so a second Init throws even if the first
            // one failed partway.
            mInited = true;
            mMain = AddWorker(mainDriver);
            if (others != null)
            {
                foreach (WorkerDriver driver in others)
                {
                    AddWorker(driver);
                }
            }
        }

        private Worker AddWorker(WorkerDriver driver)
        {
            Worker worker = new Worker(driver.Name, driver);
            lock (mWorkers)
            {
                // A later driver with the same name replaces the earlier Worker in the name
                // lookup. Both drivers still remain in mDrivers and are stopped by Dispose.
                mWorkers[driver.Name] = worker;
                mDrivers.Add(driver);
            }
            // Registration happens before Start, so the Worker can already be found by name and
            // thread once its driver begins stepping.
            driver.Start(worker);
            return worker;
        }

        /// <summary>
        /// 按名字取 Worker，没有则为 null
        /// </summary>
        public Worker GetWorker(string name)
        {
            if (name == null)
            {
                return null;
            }
            lock (mWorkers)
            {
                Worker worker;
                mWorkers.TryGetValue(name, out worker);
                return worker;
            }
        }

        /// <summary>
        /// 当前线程所属的 Worker；不在任何 Worker 的线程上时为 null
        /// </summary>
        public Worker Current
        {
            get
            {
                // Worker.Stepping is thread-static, so inside a Step this answers without locking
                // or scanning.
                Worker stepping = Worker.Stepping;
                if (stepping != null)
                {
                    return stepping;
                }
                // Outside a Step, a Worker is found by its ThreadID. That is -1 until its driver
                // sets it, so such a Worker cannot match yet.
                int tid = Thread.CurrentThread.ManagedThreadId;
                lock (mWorkers)
                {
                    foreach (Worker w in mWorkers.Values)
                    {
                        if (w.ThreadID == tid)
                        {
                            return w;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// 当前 Worker，不在 Worker 中时为主 Worker
        /// </summary>
        public Worker CurrentOrMain
        {
            get
            {
                Worker w = Current ?? mMain;
                if (w == null)
                {
                    // Throws both before Init and after Dispose, since both leave mMain null.
                    throw new InvalidOperationException("JobCenter 尚未初始化");
                }
                return w;
            }
        }

        /// <summary>
        /// 在当前 Worker（不在 Worker 中时为 MAIN）上执行作业
        /// </summary>
        public Job RunJob(IEnumerator<Yieldable> routine)
        {
            return CurrentOrMain.RunJob(routine);
        }

        /// <summary>
        /// 在指定名字的 Worker 上执行作业；名字为空时同 RunJob(routine)
        /// </summary>
        public Job RunJob(IEnumerator<Yieldable> routine, string workerName)
        {
            if (string.IsNullOrEmpty(workerName))
            {
                return RunJob(routine);
            }
            Worker worker = GetWorker(workerName);
            if (worker == null)
            {
                // An unknown name throws rather than falling back to the current Worker.
                throw new ArgumentException("没有名为 " + workerName + " 的 Worker");
            }
            return worker.RunJob(routine);
        }

        /// <summary>
        /// 在当前 Worker（不在 Worker 中时为 MAIN）上开始作业（已开始的作业原样返回）
        /// </summary>
        public Job RunJob(Job job)
        {
            // An already started job stays on its existing Worker and is returned unchanged.
            return job.Start(CurrentOrMain);
        }

        /// <summary>
        /// 在指定名字的 Worker 上开始作业；名字为空时同 RunJob(job)
        /// </summary>
        public Job RunJob(Job job, string workerName)
        {
            if (string.IsNullOrEmpty(workerName))
            {
                return RunJob(job);
            }
            Worker worker = GetWorker(workerName);
            if (worker == null)
            {
                throw new ArgumentException("没有名为 " + workerName + " 的 Worker");
            }
            return job.Start(worker);
        }

        /// <summary>
        /// 停止所有驱动，丢弃所有作业；之后 Ins 返回新的 JobCenter
        /// </summary>
        public void Dispose()
        {
            List<WorkerDriver> drivers;
            List<Worker> workers;
            lock (mWorkers)
            {
                // The lists are copied and cleared under the lock, while stopping and disposing
                // run outside it. A ThreadWorkerDriver stop can block for up to a second.
                drivers = new List<WorkerDriver>(mDrivers);
                workers = new List<Worker>(mWorkers.Values);
                mDrivers.Clear();
                mWorkers.Clear();
            }
            // Drivers are stopped before Workers are disposed, which avoids cancelling jobs while
            // a driver may still be stepping them.
            foreach (WorkerDriver d in drivers)
            {
                d.Stop();
            }
            foreach (Worker w in workers)
            {
                w.Dispose();
            }
            mMain = null;
            lock (sLock)
            {
                if (sIns == this)
                {
                    sIns = null;
                }
            }
        }
    }
}
