/*
 * Client-side state for one staged activity, keyed by its type. It holds the server state, the
 * open and close times, and the countdown trigger that StagedActivityService creates or updates.
 */
using System;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System.Domain;
using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MStagedActivity.Domain
{
	class StagedActivity
	{
		private ActivityType mType;
		
		public StagedActivity (ActivityType type)
		{
			this.mType = type;
		}
		
		public ActivityType Type {
			get {
				return mType;
			}
		}

		public ActivityState State {
			get;
			set;
		}
		
		public string StateDesc {
			get {
				// The localization key is built from the state's name, so every ActivityState
				// needs a matching STAGED_ACTIVITY_NAME_ entry.
				return (string)Local.Ins ["STAGED_ACTIVITY_NAME_" + this.State.GetName ()]; 
			}
		}
		
		public long OpenTime
		{
			get;
			set;
		}
		
		public long CloseTime
		{
			get;
			set;
		}
		
		public TimeTrigger RemainTimeTrigger
		{
			get;
			set;
		}
	}
}
