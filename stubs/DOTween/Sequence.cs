// Stand-in for DOTween's Sequence: a timeline of tweens and callbacks played as one tween (its ease and
// loops apply to the whole timeline; on a new loop the tweens go back to their start values).
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private class Item
        {
            public float Time;
            public Tween Tween;
            public TweenCallback Callback;
        }

        private readonly List<Item> mItems = new List<Item>();
        private float mLastTime = -1f;

        internal Sequence()
        {
            TweenManager.Add(this);
        }

        /// <summary>Adds t at the end of the timeline.</summary>
        public Sequence Append(Tween t)
        {
            return Insert(mDuration, t);
        }

        /// <summary>Adds t at atPosition seconds from the start (the timeline grows to hold it).</summary>
        public Sequence Insert(float atPosition, Tween t)
        {
            if (t == null || !t.mActive || t.mSequence != null)
            {
                return this;
            }
            t.mSequence = this;
            Item item = new Item();
            item.Time = atPosition;
            item.Tween = t;
            mItems.Add(item);
            mDuration = Math.Max(mDuration, atPosition + t.SpanInSequence);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            mDuration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            Item item = new Item();
            item.Time = mDuration;
            item.Callback = callback;
            mItems.Add(item);
            return this;
        }

        internal override void Startup()
        {
        }

        internal override void Apply(float position, bool newLoop)
        {
            float time = EasedRatio(position, Ease.Linear) * mDuration;
            if (newLoop)
            {
                for (int i = mItems.Count - 1; i >= 0; i--)
                {
                    Tween t = mItems[i].Tween;
                    if (t != null && t.mStarted)
                    {
                        t.Goto(0f);
                    }
                }
                mLastTime = -1f;
            }
            Item[] items = mItems.ToArray();
            foreach (Item item in items)
            {
                if (item.Callback != null)
                {
                    if (item.Time > mLastTime && item.Time <= time)
                    {
                        item.Callback();
                    }
                }
                else
                {
                    Tween t = item.Tween;
                    float local = time - item.Time;
                    bool reached = local >= 0f;
                    bool finished = t.mComplete && local >= t.SpanInSequence;
                    if (t.TargetGone)
                    {
                        t.Deactivate();
                    }
                    else if (reached && !finished)
                    {
                        t.Goto(Math.Max(0f, local));
                    }
                }
                if (!mActive)
                {
                    return;
                }
            }
            mLastTime = time;
        }

        internal override void Deactivate()
        {
            base.Deactivate();
            foreach (Item item in mItems)
            {
                if (item.Tween != null)
                {
                    item.Tween.Deactivate();
                }
            }
        }
    }
}
