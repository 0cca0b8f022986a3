using System.Diagnostics;

namespace FF.Worker
{
    /// <summary>
    /// Worker 的驱动：决定 Worker 在哪个线程、以什么节奏执行
    /// </summary>
    public abstract class WorkerDriver
    {
        private readonly string mName;
        private Worker mWorker;

        protected WorkerDriver(string name)
        {
            mName = name;
        }

        /// <summary>
        /// 所驱动的 Worker 的名字（MAIN、ASSISTANT...）
        /// </summary>
        public string Name
        {
            get { return mName; }
        }

        public Worker Worker
        {
            get { return mWorker; }
        }

        /// <summary>
        /// 开始驱动 worker
        /// </summary>
        public void Start(Worker worker)
        {
            mWorker = worker;
            DoStart(worker);
        }

        /// <summary>
        /// 停止驱动
        /// </summary>
        public void Stop()
        {
            DoStop();
        }

        private static readonly Stopwatch sClock = Stopwatch.StartNew();

        /// <summary>
        /// Worker 的时钟（秒）：realTime 为 false 时是受时间缩放影响的时间。默认为进程的真实时间
        /// </summary>
        public virtual double GetTime(bool realTime)
        {
            return sClock.Elapsed.TotalSeconds;
        }

        protected abstract void DoStart(Worker worker);

        protected abstract void DoStop();
    }
}
