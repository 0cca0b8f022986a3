/*
 * Plays queued battle actions back one at a time as a coroutine job. Callers fill actions through
 * NewAction and AddCmd and register motions, then call Start, which executes every motion with
 * this commander and launches Run. Run fires a start event, waits half a second, runs and disposes
 * each dequeued action in order, then marks itself finished and fires an end event. Stop cancels
 * both jobs and disposes the running action.
 */
namespace Assets.Src.SG.M.MBattle.Playback
{
	using Assets.Src.SG.M.MBattle.Cmd;
	using Assets.Src.SG.M.MBattle.Domain;
	using Assets.Src.SG.M.MBattle.Motion;
	using Assets.Src.SG.System;
	using FF;
	using FF.Worker;
    using global::System.Collections.Generic;

	public class BattleCommander
	{

		private IList<BattleMotion> 	mMotions;
		private Queue<BattleAction>		mActionQueue;
		private BattleAction			mCurrAction;
		private BattleAction			mRunningAction;

		private Job 					mRunJob;
		private Job						mActionJob;

		private PlaybackContext 		mContext;
		private bool					mStarted;
		private bool					mFinished;


		public BattleCommander(PlaybackContext context)
		{
			mActionQueue = new Queue<BattleAction>();
			mMotions = new List<BattleMotion>();
			mContext = context;
		}
		public PlaybackContext Context
		{
			get
			{
				return mContext;
			}
		}
		
		public bool Started
		{ 
			get
			{
				return mStarted;
			}
		}
		public bool Finished
		{ 
			get
			{
				return mFinished;
			}
		}
		public void AddMotion(BattleMotion motion)
		{
			mMotions.Add(motion);
		}

		public BattleAction CurrAction{get{return mCurrAction;}}

		/// <summary>
		/// The new action is queued and made current at once, so later AddCmd calls append to it;
		/// AddCmd therefore needs a prior NewAction.
		/// </summary>
		public void NewAction()
		{
			mCurrAction = new BattleAction();
			mActionQueue.Enqueue(mCurrAction);
		}

		public void AddCmd(BattleCycle cycle,BattleCmd cmd)
		{
			CurrAction.AddCmd(cycle,cmd);
		}

		public void Start()
		{
			// Repeated Start calls do nothing, so motions execute once.
			if(!mStarted)
			{
				mStarted = true;
				mMotions.Stream().ForEach(i =>{
					i.Exec(this,mContext);
				});

				mRunJob = Run(mContext).RunAsJob();
			}
		}

		public void Stop()
		{
			if(mStarted && !mFinished)
			{
				if(mRunJob.IsNotNull())
				{
					mRunJob.Cancel();
					mRunJob = null;
				}
				if(mActionJob.IsNotNull())
				{
					mActionJob.Cancel();
					mActionJob = null;
				}
				if(mRunningAction.IsNotNull())
				{
					mRunningAction.Dispose();
				}
			}
		}

		private IEnumerator<Yieldable> Run(PlaybackContext context)
		{
			E.onBattleStarted.Trigger();
			yield return Jobs.WaitSecond(0.5f);
			// The queue is rechecked each pass, so actions queued during playback also run.
			while(mActionQueue.Count > 0)
			{
				mRunningAction = mActionQueue.Dequeue();
				mActionJob = mRunningAction.Exec(context).RunAsJob();
				// The next action starts only after this job completes.
				yield return mActionJob;

				mActionJob = null;
				mRunningAction.Dispose();
				mRunningAction = null;
			}

			mFinished = true;
			mRunJob = null;
			mActionJob = null;
			E.onBattleEnded.Trigger();
		}

		private BattleEventGroup E
		{
			get
			{
				return EventHelper.Ins.Get<BattleEventGroup>();
			}
		}
	}
}
