/*
 * Countdown that tracks a total remaining time and a repeating current cycle, in milliseconds.
 * Values arrive through Update or the factories. Each Step subtracts the real time elapsed since
 * the previous Step and recomputes both progress fractions and the cycle's remaining time. It then
 * raises onStep and, on reaching zero, onCompleted through the TimeTriggerEventGroup. Stop and
 * Continue pause counting without losing the remaining time.
 */
using System;

using UnityEngine;

using FF;
using FF.Event;
using FF.IOC;
using FF.IOC.Injection;
using FF.Worker;
using FF.Worker.Yield;

namespace Assets.Src.SG.System.Domain
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.Server.DTO;

    /// <summary>
    /// 触发
    /// </summary>
    public class TimeTrigger
    {
        public static TimeTrigger ForValues(TimeTriggerType type, long remain, long totalRemain, long duration, long totalDuration)
        {
            TimeTrigger result = new TimeTrigger(type);
            result.Update(remain, totalRemain, duration, totalDuration);

            return result;
        }

        public static TimeTrigger ForTimeTriggerDTO(TimeTriggerType type, TimeTriggerDTO dto)
        {
            return ForValues(type, dto.remain, dto.endRemain, dto.duration, dto.totalDuration);
        }

        /// <summary>
        /// All durations are zero, so Step never advances it and Completed stays false.
        /// </summary>
        public static TimeTrigger ForEmpty(TimeTriggerType type)
        {
            return ForValues(type, 0, 0, 0, 0);
        }

        private long mCurrRemain;

        private long mTotalRemain;

        private long mCurrDuration;

        private long mTotalDuration;

        private float mCurrSchedule;

        private float mTotalSchedule;

        private TimeTriggerType mType;

        private bool mRemoved;

        private bool mStoped;

        /// <summary>
        /// Null means the next Step only records the time. It is cleared by Update and Continue so
        /// that time spent stopped, or before new values arrived, is not counted.
        /// </summary>
        private float? mLastSetpTime;

        private TimeTrigger(TimeTriggerType type)
        {
            mType = type;
        }

        /// <summary>
        /// Looked up through EventHelper on every access rather than stored.
        /// </summary>
        private TimeTriggerEventGroup E
        {
            get { return EventHelper.Ins.Get<TimeTriggerEventGroup>(); }
        }

        public TimeTriggerType Type { get { return mType; } }

        public long CurrRemain { get { return mCurrRemain; } }

        public long TotalRemain { get { return mTotalRemain; } }

        public long CurrDuration { get { return mCurrDuration; } }

        public long TotalDuration { get { return mTotalDuration; } }

        public float CurrSchedule { get { return mCurrSchedule; } }

        public float TotalSchedule { get { return mTotalSchedule; } }

        public bool Completed
        {
            get { return !Stoped && mTotalDuration != 0 && mTotalRemain == 0; }
        }

        public bool Stoped { get { return mStoped; } }

        public object Data { get; set; }

        public T GetData<T>()
        {
            return (T)Data;
        }

        public bool Removed { get { return mRemoved; } }

        public void Remove()
        {
            mRemoved = true;
        }

        public void Stop()
        {
            mStoped = true;
        }

        public void Continue()
        {
            mStoped = false;
            mLastSetpTime = null;
        }

        public void Clear()
        {
            Update(0, 0, 0, 0);
        }

        public void Update(long remain, long totalRemain, long duration, long totalDuration)
        {
            mCurrRemain = remain;
            // A value of -1 means there is no separate total, so the current remain or duration is
            // used for it.
            mTotalRemain = totalRemain != -1 ? totalRemain : remain;

            mCurrDuration = duration;
            mTotalDuration = totalDuration != -1 ? totalDuration : duration;

            mLastSetpTime = null;
            // This first Step only stamps the time and computes the fractions; with no elapsed
            // time it returns before raising any event.
            Step();
        }

        public void Update(TimeTriggerDTO dto)
        {
            Update(dto.remain, dto.endRemain, dto.duration, dto.totalDuration);
        }

        public void Step()
        {
            // Once completed, Step returns here, so onCompleted fires at most once until Update
            // supplies new values.
            if (Completed || Stoped || mTotalDuration == 0) return;

            var currTime = UnityEngine.Time.realtimeSinceStartup;
            long deltaDuration = 0;

            if (!mLastSetpTime.HasValue)
            {
                mLastSetpTime = currTime;
            }
            else
            {
                // realtimeSinceStartup is in seconds, so 0.25 s between steps subtracts 250 from
                // the remaining time.
                deltaDuration = (long)((currTime - mLastSetpTime.Value) * 1000);
                mLastSetpTime = currTime;
            }

            // Total Remain 剩余
            mTotalRemain -= deltaDuration;
            if (mTotalRemain < 0)
            {
                mTotalRemain = 0;
            }

            // Total Schedule 总进度
            var totalProgress = mTotalDuration - mTotalRemain;
            mTotalSchedule = Mathf.InverseLerp(0, mTotalDuration, totalProgress);
            if (mTotalSchedule >= 1)
            {
                mCurrSchedule = 1;
            }
            else
            {
                // With a current duration of 1000, a total of 3000 and 1500 left, progress is 1500
                // and the total fraction is 0.5. Since 1500 % 1000 = 500, the cycle fraction is
                // 0.5 and CurrRemain becomes 500. A nonzero total with a zero current duration
                // throws DivideByZeroException here.
                mCurrSchedule = Mathf.InverseLerp(0, mCurrDuration, totalProgress % mCurrDuration);
            }

            // Curr Remain 剩余
            mCurrRemain = (long)(mCurrDuration - mCurrDuration * mCurrSchedule);

            // A delta of zero, on the first step after a reset or less than a millisecond after
            // the last step, updates the values without raising events.
            if (deltaDuration == 0)
            {
                return;
            }

            E.onStep.Trigger(this);

            if (Completed)
            {
                E.onCompleted.Trigger(this);
            }
        }
    }

} //* namespace Assets.Src.SG.System.Domain
