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

        protected abstract void DoStart(Worker worker);

        protected abstract void DoStop();
    }
}
