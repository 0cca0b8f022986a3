/*
 * Lets Unity's frame loop drive an FF Worker. Start creates a persistent host GameObject whose
 * UnityWorkerBehaviour calls Worker.Step in each Update. Stop detaches the Worker and destroys the
 * host. The driver also supplies the Worker's clock from Unity's Time.
 */
using UnityEngine;
using FFWorker = FF.Worker.Worker;

namespace FF.Unity.Worker
{
    /// <summary>
    /// 由引擎的帧驱动 Worker：创建一个常驻的 GameObject，其 MonoBehaviour 在每帧 Update 时推进 Worker 一帧。
    /// threadID 是引擎主线程的编号，在该线程上调用 RunAsJob() 时作业交给本 Worker。
    /// </summary>
    public class UnityWorkerDriver : FF.Worker.WorkerDriver
    {
        private readonly int mThreadID;
        private GameObject mHost;

        public UnityWorkerDriver(string name, int threadID)
            : base(name)
        {
            mThreadID = threadID;
        }

        public int ThreadID
        {
            get { return mThreadID; }
        }

        /// <summary>
        /// 引擎的时钟：realTime 时为 Time.realtimeSinceStartup，否则为 Time.time
        /// </summary>
        public override double GetTime(bool realTime)
        {
            // realtimeSinceStartup ignores Time.timeScale, while Time.time is scaled by it. This
            // is how realTime=false waits slow down or pause with the game.
            return realTime ? Time.realtimeSinceStartup : Time.time;
        }

        protected override void DoStart(FFWorker worker)
        {
            // The thread ID is assigned here because no dedicated thread exists. JobCenter.Current
            // matches it when code runs on Unity's main thread outside a Step.
            worker.ThreadID = mThreadID;
            mHost = new GameObject("FFWorker-" + Name);
            Object.DontDestroyOnLoad(mHost);
            UnityWorkerBehaviour behaviour = mHost.AddComponent<UnityWorkerBehaviour>();
            behaviour.Worker = worker;
        }

        protected override void DoStop()
        {
            if (mHost != null)
            {
                UnityWorkerBehaviour behaviour = mHost.GetComponent<UnityWorkerBehaviour>();
                if (behaviour != null)
                {
                    // Object.Destroy takes effect only after the current frame's update loop, so
                    // the Worker is unhooked first. This ensures no further Step runs once Stop
                    // returns.
                    behaviour.Worker = null;
                }
                Object.Destroy(mHost);
                mHost = null;
            }
        }
    }

    /// <summary>
    /// 每帧推进所驱动的 Worker
    /// </summary>
    public class UnityWorkerBehaviour : MonoBehaviour
    {
        public FFWorker Worker { get; set; }

        void Update()
        {
            // The property is read once, so a concurrent set to null cannot slip in between the
            // check and the Step.
            FFWorker worker = Worker;
            if (worker != null)
            {
                worker.Step();
            }
        }
    }
}
