/*
 * Tracks two timed awards, the online award and the power award, each as a TimeAwardItem with a
 * countdown TimeTrigger and an end flag. Start first seeds both from the game DTO's timeAwardList,
 * then listens for pushed TimeAwardDTOs, which update the same state and fire onTimeAwardChanged.
 * The presenter reads OnlineAward and PowerAward, and the function-prompt system asks
 * GetFuncPromptValue whether to show a badge. GainAward runs a job that asks the server to claim
 * the award; on success it closes the TIME_AWARD view and floats a prompt.
 */
using System.Collections.Generic;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MCommon.FuncPrompt;
using Assets.Src.SG.M.MTimeAward.Domain;

namespace Assets.Src.SG.M.MTimeAward {
    internal class TimeAwardService : BasicService, FuncPromptProvider {

        [Inject(false)] private GameDTOHolder gameDTOHolder;

        [Inject(false)] private ItemService mIS;

        [Inject(false)] private TimeTriggerService mTimeTriggerService;

        [Inject(false)] private TimeAwardRemoteService mTARS;

        [Inject(false)] private TimeAwardEventGroup mTAEG;

        [Inject(false)] private FloatService mFS;

        [Inject(false)] private ViewService mVS;

        /// <summary>
        /// Both end flags start true, so until a DTO says otherwise GetFuncPromptValue reports
        /// nothing for either award.
        /// </summary>
        private bool onlineAwardEnd = true;

        private bool powerAwardEnd = true;

        /// <summary>
        /// Stays null until a non-ended ONLINE DTO arrives. A later DTO with end set leaves the old
        /// item in place, so callers should check OnlineAwardEnd first.
        /// </summary>
        private TimeAwardItem onlineAward;

        private TimeAwardItem powerAward;

        public bool OnlineAwardEnd {
            get {
                return onlineAwardEnd;
            }
        }

        public bool PowerAwardEnd {
            get {
                return powerAwardEnd;
            }
        }

        public TimeAwardItem OnlineAward {
            get {
                return onlineAward;
            }
        }

        public TimeAwardItem PowerAward {
            get {
                return powerAward;
            }
        }

        /// <summary>
        /// This is fire-and-forget. The claim runs as a JobCenter job, and this method returns
        /// before the server answers.
        /// </summary>
        public void GainAward(int itemID) {
            var job = DoGainAward(itemID);
            JobCenter.Ins.RunJob(job);
        }

        /// <summary>
        /// Yielding the remote result suspends the job until the call completes. On failure nothing
        /// is closed or shown here.
        /// </summary>
        private IEnumerator<Yieldable> DoGainAward(int itemID) {
            var result = mTARS.GainAward(itemID);
            yield return result;

            if (result.Succeed) {
                mVS.CloseView("TIME_AWARD");
                mFS.Float(CommonExtensions.GetLan("COMMON_GAIN_REWARD_SUCCESS_PROMPT"));
            }
        }

        /// <summary>
        /// Seeding from the GameDTO does not fire onTimeAwardChanged; only later pushes through
        /// OnPushTimeAward do.
        /// </summary>
        protected override IEnumerator<Yieldable> Start() {
            FuncPromptService.Ins.RegisterProvider(this,
                FuncPromptType.ONLINE_AWARD, FuncPromptType.POWER_AWARD);

            FFStreamExtensions.Stream(gameDTOHolder.GameDTO.timeAwardList)
                .ForEach(dto => UpdateTimeAward(dto));

            ListenPush<TimeAwardDTO>(TimeAwardDTO._DTOID_, OnPushTimeAward);
            yield break;
        }

        protected override void Stop() {
        }

        /// <summary>
        /// Returns 1 only when the award has not ended, exists, has a trigger, and that trigger is
        /// Completed. For example, an online award whose countdown is still running gives 0, and so
        /// does any other prompt type.
        /// </summary>
        int FuncPromptProvider.GetFuncPromptValue(FuncPromptType type) {
            if (type == FuncPromptType.ONLINE_AWARD) {
                if (!onlineAwardEnd && onlineAward != null && onlineAward.TimeTrigger != null
                    && onlineAward.TimeTrigger.Completed) {
                    return 1;
                }
                return 0;
            }

            if (type == FuncPromptType.POWER_AWARD) {
                if (!powerAwardEnd && powerAward != null && powerAward.TimeTrigger != null
                    && powerAward.TimeTrigger.Completed) {
                    return 1;
                }
                return 0;
            }

            return 0;
        }

        private void OnPushTimeAward(TimeAwardDTO dto) {
            UpdateTimeAward(dto);
            mTAEG.onTimeAwardChanged.Trigger(this);
        }

        /// <summary>
        /// DTOs whose awardType matches neither kind are ignored. When end is set, only the flag
        /// changes. Otherwise a new item is built from the item model for awardItemID, and the
        /// previous trigger is reused and updated. A trigger is created and registered with
        /// mTimeTriggerService only the first time.
        /// </summary>
        private void UpdateTimeAward(TimeAwardDTO dto) {
            if (dto.awardType == (int)TimeAwardType.ONLINE) {
                onlineAwardEnd = dto.end;

                if (!onlineAwardEnd) {
                    // The old trigger has to be taken before onlineAward is replaced, because the
                    // new item starts without one.
                    var oldTrigger = onlineAward != null ? onlineAward.TimeTrigger : null;
                    onlineAward = new TimeAwardItem(mIS.GetItemModel<TimeAwardItemModel>(dto.awardItemID));

                    var trigger = oldTrigger;
                    if (trigger != null) {
                        trigger.Update(dto.timeTrigger);
                        onlineAward.TimeTrigger = trigger;
                    } else {
                        trigger = TimeTrigger.ForTimeTriggerDTO(TimeTriggerType.ONLINE_AWARD, dto.timeTrigger);
                        mTimeTriggerService.AddTimeTrigger(trigger);

                        onlineAward.TimeTrigger = trigger;
                    }
                }
            } else if (dto.awardType == (int)TimeAwardType.POWER) {
                powerAwardEnd = dto.end;

                // This reads the same field that was just assigned, through its property.
                if (!PowerAwardEnd) {
                    var oldTrigger = powerAward != null ? powerAward.TimeTrigger : null;
                    powerAward = new TimeAwardItem(mIS.GetItemModel<TimeAwardItemModel>(dto.awardItemID));

                    var trigger = oldTrigger;
                    if (trigger != null) {
                        trigger.Update(dto.timeTrigger);
                        powerAward.TimeTrigger = trigger;
                    } else {
                        trigger = TimeTrigger.ForTimeTriggerDTO(TimeTriggerType.POWER_AWARD, dto.timeTrigger);
                        mTimeTriggerService.AddTimeTrigger(trigger);

                        powerAward.TimeTrigger = trigger;
                    }
                }
            }
        }
    }
}
