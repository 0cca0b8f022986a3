/*
 * Basic waitables for jobs: waiting on a predicate, on elapsed seconds or on a frame count, plus a
 * one-shot move of the job to another worker. Each one keeps its own progress, which OnYield
 * resets and OnFrame advances, and none of them ends the job.
 */
using System;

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
            // A null predicate counts as already met; otherwise the predicate is polled every time
            // Finished is read.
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
    /// 经过指定秒数后结束；从被 yield 时开始，按执行作业的 Worker 的时钟计
    /// </summary>
    public class WaitTime : Yieldable
    {
        private readonly double mSeconds;
        private readonly bool mRealTime;
        private double mStart;
        private double mNow;
        private bool mStarted;

        /// <summary>
        /// Negative durations are clamped to zero, so WaitTime(-1) is finished as soon as OnYield
        /// has run, because now minus start is 0.
        /// </summary>
        public WaitTime(float seconds, bool realTime = true)
        {
            mSeconds = Math.Max(0f, seconds);
            mRealTime = realTime;
        }

        public bool Finished
        {
            // Unfinished until OnYield has stamped a start time; e.g. 2 seconds with a start of
            // 10.0 finishes once a frame reads 12.0 or later.
            get { return mStarted && mNow - mStart >= mSeconds; }
        }

        public bool FinishJob
        {
            get { return false; }
        }

        public void OnYield(Job job, Worker worker)
        {
            // 不在 Job 中等待时 (worker 为 null) 按主 Worker 的时钟计
            mStart = (worker ?? JobCenter.Ins.MainWorker).GetTime(mRealTime);
            mNow = mStart;
            mStarted = true;
        }

        public void OnFrame(Job job, Worker worker)
        {
            mNow = (worker ?? JobCenter.Ins.MainWorker).GetTime(mRealTime);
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
            // Resetting here lets the same instance be yielded again; WaitFrames(0) is finished at
            // once, and WaitFrames(3) after the third OnFrame.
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
            // Always finished, so the wait ends right after OnYield has moved the job.
            get { return true; }
        }

        public bool FinishJob
        {
            get { return false; }
        }

        public void OnYield(Job job, Worker worker)
        {
            // A null target sends the job back through TransferBack; an unknown name logs a
            // warning and leaves the job on its current worker.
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
