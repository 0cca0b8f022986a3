using System;
using System.Diagnostics;

namespace FF.Worker.Yield
{
    /// <summary>
    /// 条件成立时结束
    /// </summary>
    public class WaitCondition : Yieldable
    {
        private readonly Func<bool> mCondition;

        public WaitCondition(Func<bool> condition)
        {
            mCondition = condition;
        }

        public bool Finished
        {
            get { return mCondition == null || mCondition(); }
        }

        public bool FinishJob
        {
            get { return false; }
        }

        public void OnYield(Job job, Worker worker)
        {
        }

        public void OnFrame(Job job, Worker worker)
        {
        }
    }

    /// <summary>
    /// 经过指定秒数（真实时间）后结束；从被 yield 时开始计时
    /// </summary>
    public class WaitTime : Yieldable
    {
        private readonly long mTicks;
        private Stopwatch mWatch;

        public WaitTime(float seconds)
        {
            mTicks = (long)(Math.Max(0f, seconds) * Stopwatch.Frequency);
        }

        public bool Finished
        {
            get { return mWatch != null && mWatch.ElapsedTicks >= mTicks; }
        }

        public bool FinishJob
        {
            get { return false; }
        }

        public void OnYield(Job job, Worker worker)
        {
            mWatch = Stopwatch.StartNew();
        }

        public void OnFrame(Job job, Worker worker)
        {
        }
    }

    /// <summary>
    /// 经过指定帧数后结束
    /// </summary>
    public class WaitFrames : Yieldable
    {
        private readonly uint mFrames;
        private uint mCount;

        public WaitFrames(uint frames)
        {
            mFrames = frames;
        }

        public bool Finished
        {
            get { return mCount >= mFrames; }
        }

        public bool FinishJob
        {
            get { return false; }
        }

        public void OnYield(Job job, Worker worker)
        {
            mCount = 0;
        }

        public void OnFrame(Job job, Worker worker)
        {
            mCount++;
        }
    }

    /// <summary>
    /// 作业转移：目标名字为 null 时回到转移前的 Worker
    /// </summary>
    public class Transfer : Yieldable
    {
        public const string ASSISTANT = "ASSISTANT";

        private readonly string mTarget;

        public Transfer(string target)
        {
            mTarget = target;
        }

        public bool Finished
        {
            get { return true; }
        }

        public bool FinishJob
        {
            get { return false; }
        }

        public void OnYield(Job job, Worker worker)
        {
            if (mTarget == null)
            {
                job.TransferBack();
                return;
            }
            Worker target = JobCenter.Ins.GetWorker(mTarget);
            if (target == null)
            {
                job.Warn("没有名为 {0} 的 Worker，作业留在 {1}", mTarget, worker.Name);
                return;
            }
            job.TransferTo(target);
        }

        public void OnFrame(Job job, Worker worker)
        {
        }
    }
}
