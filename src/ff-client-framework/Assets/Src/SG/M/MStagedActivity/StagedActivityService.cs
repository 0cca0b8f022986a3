/*
 * Keeps the map of staged activities by type and notifies listeners when it changes. Start builds
 * the map from the activity list in the game DTO, then listens for pushed ActivityDTOs, each of
 * which updates or adds one activity. Every activity gets one STAGED_ACTIVITY countdown trigger
 * registered with the time trigger service, and later pushes reuse it. Apply sends a join request
 * and, on success, closes the troop view, shows a floating message and raises the change event.
 */
using System;
using System.Collections.Generic;
using FF.IOC.Injection;
using FF.Common;
using FF.Worker;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.System;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MStagedActivity.Domain;
using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MStagedActivity
{
	class StagedActivityService : BasicService
	{
		[Inject (false)]
		private GameDTOHolder gameDTOHolder;
		
		[Inject (false)]
		private TimeTriggerService mTTS;
		
		[Inject (false)]
		private StagedActivityEventGroup mSAEG;
		
		[Inject (false)]
		private ActivityRemoteService mARS;
		
		[Inject (false)]
		private FloatService mFS;
		
		[Inject (false)]
		private ViewService mVS;
			
		
		/// <summary>
		/// Null until Start runs, so HasActivity and GetActivity need Start to have run first.
		/// </summary>
		private IDictionary<ActivityType, StagedActivity> activityMap;
		
		public StagedActivityService ()
		{
		}

		public bool HasActivity(ActivityType type) {
			return activityMap.ContainsKey(type);
		}
		
		public StagedActivity GetActivity(ActivityType type) {
			// Throws for a type that is not in the map; check HasActivity first.
			return activityMap [type];
		}
		
		public void Apply(int activityTypeID, int formItemID, EmbattledDTO embattled) {
			// Runs as a job, so the caller returns before the request finishes.
			JobCenter.Ins.RunJob (DoApply (activityTypeID, formItemID, embattled));
		}
		
		private IEnumerator<Yieldable> DoApply(int activityTypeID, int formItemID, EmbattledDTO embattled) {
			
			var result = mARS.Apply (activityTypeID, formItemID, embattled);
			
			// Waits for the remote call before reading Succeed. A failure leaves views and data
			// unchanged and raises no event.
			yield return result;
			
			if (result.Succeed) {
				mVS.CloseView ("TROOP");
				mFS.Float (CommonExtensions.GetLan ("CAPITAL_WAR_FORM_VIEW_JOIN_SUCCESS"));
				mSAEG.onStagedActivityChanged.Trigger (this);
			}
		}
	
		protected override IEnumerator<Yieldable> Start ()
		{
			var list = gameDTOHolder.GameDTO.activityListDTO;
			// Starts empty so the map exists even when the DTO has no activity list or an empty
			// one.
			activityMap = new Dictionary<ActivityType, StagedActivity>();
			if (list.IsNotNull() && list.activities.IsNotBlank()) {
				activityMap = list.activities
					.Stream()
					.Map(a => 
					{
						StagedActivity sa = new StagedActivity(a.activityType.ToEnum<ActivityType>()); 
						sa.State = a.activityState.ToEnum<ActivityState>();
						sa.OpenTime = a.openTime;
						sa.CloseTime = a.closeTime;
						// A freshly created StagedActivity has no trigger yet, so on this path a
						// new trigger is always created and registered; the update branch only
						// comes into play in OnActivityDTO.
						TimeTrigger trigger = sa.RemainTimeTrigger;
						if (trigger.IsNotNull ()) {
							// All four trigger values are set to the same remaining milliseconds.
							trigger.Update (a.remMills, a.remMills, a.remMills, a.remMills);
						} else {
							trigger = TimeTrigger.ForValues (TimeTriggerType.STAGED_ACTIVITY, a.remMills, a.remMills, a.remMills, a.remMills);
							mTTS.AddTimeTrigger(trigger);
							sa.RemainTimeTrigger = trigger;	
						}
						return sa;
					})
					.ToDic(i => i.Type);
			}
			

			// Pushes arriving from this point on go to OnActivityDTO, which adds entries to or
			// updates entries in the map built above.
			ListenPush<ActivityDTO>(ActivityDTO._DTOID_, OnActivityDTO);

			yield return null;
		}

		protected override void Stop ()
		{
		}
		
		private void OnActivityDTO (ActivityDTO dto)
		{
			ActivityType type = dto.activityType.ToEnum<ActivityType> ();
			StagedActivity sa = null;
			// An activity the initial list did not contain is created and added here, so pushes
			// can grow the map.
			if (HasActivity (type)) {
				 sa = GetActivity (type);
			} else {
				sa = new StagedActivity (type);
				activityMap [type] = sa;
			}
			sa.State = dto.activityState.ToEnum<ActivityState> ();
			sa.OpenTime = dto.openTime;
			sa.CloseTime = dto.closeTime;
			
			TimeTrigger trigger = sa.RemainTimeTrigger;
			// Reusing the existing trigger keeps one registered trigger per activity instead of
			// adding a new one on every push.
			if (trigger.IsNotNull ()) {
				trigger.Update (dto.remMills, dto.remMills, dto.remMills, dto.remMills);
			} else {
				trigger = TimeTrigger.ForValues (TimeTriggerType.STAGED_ACTIVITY, dto.remMills, dto.remMills, dto.remMills, dto.remMills);
				mTTS.AddTimeTrigger(trigger);
				sa.RemainTimeTrigger = trigger;	
			}
						
			// Raised after every push, whether or not any value actually changed.
			mSAEG.onStagedActivityChanged.Trigger (this);
		}
	}
}
