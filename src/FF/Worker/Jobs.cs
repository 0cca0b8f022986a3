using System;
using System.Collections.Generic;
using FF.Worker.Yield;

namespace FF.Worker
{
    /// <summary>
    /// 常用的等待对象与作业工具
    /// </summary>
    public static class Jobs
    {
        private static readonly Yieldable sNone = new WaitCondition(() => true);

        /// <summary>
        /// 已经结束的等待（不等待）
        /// </summary>
        public static Yieldable None
        {
            get { return sNone; }
        }

        /// <summary>
        /// 等待直到条件成立
        /// </summary>
        public static Yieldable Wait(Func<bool> condition)
        {
            return new WaitCondition(condition);
        }

        /// <summary>
        /// 等待若干秒（默认 1 秒），按所在 Worker 的时钟计：realTime 为 false 时按受时间缩放影响的时间
        /// </summary>
        public static Yieldable WaitSecond(float seconds = 1f, bool realTime = true)
        {
            return new WaitTime(seconds, realTime);
        }

        /// <summary>
        /// 等待若干帧（所在 Worker 的帧）
        /// </summary>
        public static Yieldable WaitFrames(uint frames)
        {
            return new WaitFrames(frames);
        }

        /// <summary>
        /// 等待全部结束
        /// </summary>
        public static WaitAll WaitAll(params Yieldable[] yieldables)
        {
            return new WaitAll(yieldables);
        }

        /// <summary>
        /// 等待任意一个结束
        /// </summary>
        public static WaitOne WaitOne(params Yieldable[] yieldables)
        {
            return new WaitOne(yieldables);
        }

        /// <summary>
        /// 创建一个作业；被 yield 时在 yield 它的作业所在的 Worker 上开始
        /// </summary>
        public static Job NewJob(IEnumerator<Yieldable> routine)
        {
            return new Job(routine);
        }

        /// <summary>
        /// 把作业转到 ASSISTANT Worker 执行（直到 TransferEnd）
        /// </summary>
        public static Yieldable Transfer()
        {
            return new Transfer(FF.Worker.Yield.Transfer.ASSISTANT);
        }

        /// <summary>
        /// 把作业转到指定名字的 Worker 执行（直到 TransferEnd）
        /// </summary>
        public static Yieldable Transfer(string workerName)
        {
            return new Transfer(workerName);
        }

        /// <summary>
        /// 回到最近一次 Transfer 前的 Worker
        /// </summary>
        public static Yieldable TransferEnd()
        {
            return new Transfer(null);
        }
    }
}
