/*
 * Combines several waitables into one that a job can yield. The group passes the yield notice to
 * every member, and each frame it passes the frame tick only to members that have not finished.
 * WaitAll ends when all members have finished, and WaitOne ends when any one has, or at once when
 * it has no members. Null entries are dropped when the group is built, and a group never ends the
 * job itself.
 */
using System.Collections.Generic;

namespace FF.Worker.Yield
{
    /// <summary>
    /// 一组等待对象的组合
    /// </summary>
    public abstract class WaitGroup : Yieldable
    {
        protected readonly List<Yieldable> mItems = new List<Yieldable>();

        protected WaitGroup(Yieldable[] items)
        {
            if (items != null)
            {
                foreach (Yieldable y in items)
                {
                    if (y != null)
                    {
                        mItems.Add(y);
                    }
                }
            }
        }

        public abstract bool Finished { get; }

        public bool FinishJob
        {
            get { return false; }
        }

        public void OnYield(Job job, Worker worker)
        {
            foreach (Yieldable y in mItems)
            {
                y.OnYield(job, worker);
            }
        }

        /// <summary>
        /// Skipping finished members stops their per-frame work, so a finished WaitTime keeps the
        /// last time it saw and stays finished.
        /// </summary>
        public void OnFrame(Job job, Worker worker)
        {
            foreach (Yieldable y in mItems)
            {
                if (!y.Finished)
                {
                    y.OnFrame(job, worker);
                }
            }
        }
    }

    /// <summary>
    /// 全部结束时结束
    /// </summary>
    public class WaitAll : WaitGroup
    {
        public WaitAll(params Yieldable[] items)
            : base(items)
        {
        }

        /// <summary>
        /// An empty WaitAll is finished at once, since the loop finds no unfinished member.
        /// </summary>
        public override bool Finished
        {
            get
            {
                foreach (Yieldable y in mItems)
                {
                    if (!y.Finished)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
    }

    /// <summary>
    /// 任意一个结束时结束（没有成员时立即结束）
    /// </summary>
    public class WaitOne : WaitGroup
    {
        public WaitOne(params Yieldable[] items)
            : base(items)
        {
        }

        public override bool Finished
        {
            get
            {
                if (mItems.Count == 0)
                {
                    return true;
                }
                foreach (Yieldable y in mItems)
                {
                    if (y.Finished)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
