/*
 * Defines the base looper that LoopService updates, plus a frame-counting subclass and a real-time
 * subclass that decide when to fire the configured action. Update first checks an optional wait
 * Yieldable: while it is unfinished the looper calls DoOnWait instead of DoUpdate, and once
 * finished the wait is cleared and DoUpdate runs in that same call. The action is either a
 * parameterless delegate or one that receives the looper, selected by whichever SetAction ran
 * last. It fires only between OnAdd and OnRemove.
 */
using FF.Common;
using FF.Worker;
using UnityEngine;
using System;

namespace Assets.Src.SG.System {

	internal abstract class Looper {

        private LoopGroup mGroup;
        private int mPriority;

        private Action mAction;
        private Action<Looper> mAction2;
        /// <summary>
        /// 0 means no action set, 1 calls mAction, 2 calls mAction2 with this looper.
        /// </summary>
        private int mActionState;

        private bool mRunning;

        private Yieldable mYieldableByWait;

        // 构造函数
        // group:       所属组
        // priority:    优先级，值越大优先级越高
        public Looper( LoopGroup group, int priority ) {
            mGroup = group;
            mPriority = priority;
        }

        public static FrameLooper ForFrame( LoopGroup group, int priority, uint interval ) {
            return new FrameLooper( group, priority, interval );
        }

        public static TimeLooper ForTime( LoopGroup group, int priority, float interval ) {
            return new TimeLooper( group, priority, interval );
        }

        // 表示当前Looper的数值ID
        private int mID = IDs.NewID("Looper");
        /// <summary>
        /// The ID comes from IDs.NewID("Looper") in the field initialiser, before the constructor
        /// body runs.
        /// </summary>
        public int ID { get { return mID; } }

        public int Priority { get { return mPriority; } }

        public LoopGroup Group { get { return mGroup; } }

        public void Update() {
			if( YieldableByWait != null ) {
				if( YieldableByWait.Finished ) {
					YieldableByWait = null;
					DoUpdate();
				} else {
					DoOnWait();
				}
				return;
			}
			DoUpdate();
        }

        /// <summary>
        /// Returns this so it can be chained after ForFrame or ForTime; a later SetAction of either
        /// kind replaces the choice.
        /// </summary>
        public Looper SetAction( Action act ) {
            mAction = act;
            mActionState = 1;
            return this;
        }

        public Looper SetAction( Action<Looper> act ) {
            mAction2 = act;
            mActionState = 2;
            return this;
        }

        public void OnAdd() {
            mRunning = true;
            DoOnAdd();
        }

        public void OnRemove() {
            mRunning = false;
            // Dropping the wait means a looper added again later starts without the old wait.
            mYieldableByWait = null;
            DoOnRemove();
        }

        public Yieldable YieldableByWait {
            get{
                return mYieldableByWait;
            }
            // Assigning a non-null Yieldable calls its OnYield(null, null) immediately.
            set{
                mYieldableByWait = value;
                if( mYieldableByWait != null ) {
                    mYieldableByWait.OnYield( null, null );
                }
            }
        }

		protected void DoAction() {
			if( mRunning && mActionState != 0 ) {
				switch( mActionState ) {
				case 1:mAction();break;
				case 2:mAction2( this );break;
				}
			}
		}

        protected abstract void DoUpdate();

        protected virtual void DoOnAdd() {}

        protected virtual void DoOnRemove() {}

        protected virtual void DoOnWait() {}
    }

    internal class FrameLooper : Looper {

		private uint mInterval;

		/// <summary>
		/// Counters track DoUpdate calls, not engine frames. With interval 3, the calls bring
		/// mCurrFrame to 0, 1, 2; the gaps from -1 are 1, 2, 3, so the action first fires on the
		/// third call, then every third call. Interval 0 or 1 fires on every call.
		/// </summary>
		private int mCurrFrame = -1;
		private int mLastActionFrame = -1;
		
        public FrameLooper( LoopGroup group, int priority, uint interval ):base( group, priority ) {
		    mInterval = interval;
        }

        protected override void DoUpdate() {
            mCurrFrame++;
			if( mCurrFrame - mLastActionFrame >= mInterval ){
				DoAction();
				mLastActionFrame = mCurrFrame;
			}
        }
    }

    internal class TimeLooper : Looper {

		private float mInterval;
        private float? mLastTime;

        public TimeLooper( LoopGroup group, int priority, float interval ):base( group, priority ) {
		    mInterval = interval;
        }

        protected override void DoOnAdd() {
            base.DoOnAdd();
        }

        /// <summary>
        /// Once timing has begun, each waiting frame moves the start point to now, so time spent
        /// waiting never counts toward the interval.
        /// </summary>
        protected override void DoOnWait() {
            if( mLastTime != null ) mLastTime = Time.realtimeSinceStartup;
        }

        protected override void DoUpdate() {
            // The first call only records the start time. With interval 0.5 and a start at 10.0,
            // the action fires on the first update at or after 10.5, and the next interval is
            // measured from that update.
            if( mLastTime == null ) mLastTime = Time.realtimeSinceStartup;
            else {
                float curTime = Time.realtimeSinceStartup;
                float dt = curTime - mLastTime.Value;
                if( dt >= mInterval ) {
				    DoAction();
                    mLastTime=curTime;
                }
            }
        }
    }
}
