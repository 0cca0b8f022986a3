/*
 * Fills TimeAwardViewData for the award kind chosen in UpdateInfo and keeps its countdown text
 * current. While the view is active it listens to time-trigger steps. Each ONLINE_AWARD or
 * POWER_AWARD step refreshes the remaining-time text and CanGain for the stored kind. GainAward
 * forwards the chosen award's item ID to TimeAwardService.
 */
using System;
using FF.Event;
using FF.IOC.Injection;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MTimeAward.Domain;

namespace Assets.Src.SG.M.MTimeAward.View {
    internal class TimeAwardPresenter : Presenter {
        [Inject(false)] private TimeAwardViewData mTAVD;

        [Inject(false)] private TimeAwardService mTAS;

        [Inject(false)] private ItemService mIS;

        [Inject(false)] private TimeTriggerEventGroup mTTEG;

        private TimeAwardType type;

        /// <summary>
        /// This expects the service to hold the requested award with a trigger, because it reads
        /// both without checking for null. It must run before GainAward or OnStep, since both
        /// depend on the stored type.
        /// </summary>
        public void UpdateInfo(TimeAwardType type) {
            this.type = type;

            mTAVD.IsOnlineAward.Value = type == TimeAwardType.ONLINE;

            TimeAwardItem timeAward;
            if (type == TimeAwardType.ONLINE) {
                mTAVD.Title.Value = CommonExtensions.GetLan("TIMEAWARD_TITLE_1");

                timeAward = mTAS.OnlineAward;
                mTAVD.OnlineAwardInfo.Value = timeAward.TimeTrigger.CurrRemain.FormatTimeSpan(false, "d", "h", "m", "s");
            } else {
                mTAVD.Title.Value = CommonExtensions.GetLan("TIMEAWARD_TITLE_2");

                timeAward = mTAS.PowerAward;
                // A completed power countdown shows fixed text. Otherwise the formatted remaining
                // time is inserted into the TIMEAWARD_POWER_INFO_1 text.
                if (timeAward.TimeTrigger.Completed) {
                    mTAVD.PowerAwardInfo.Value = CommonExtensions.GetLan("TIMEAWARD_POWER_INFO_2");
                } else {
                    mTAVD.PowerAwardInfo.Value = CommonExtensions.GetLan("TIMEAWARD_POWER_INFO_1").Formatx(
                        timeAward.TimeTrigger.CurrRemain.FormatTimeSpan(false, "d", "h", "m", "s"));
                }
            }

            var awardList = mIS.CreateAwardList(timeAward.Model.Awards);
            // Existing grid entries are updated in place from the award items built from the
            // model's award list.
            mTAVD.AwardList.RefreshDataList(awardList, (data, item) => data.Update(item));

            mTAVD.CanGain.Value = timeAward.TimeTrigger.Completed;
        }

        /// <summary>
        /// Any type other than ONLINE picks the power award.
        /// </summary>
        public void GainAward() {
            TimeAwardItem timeAward;
            if (type == TimeAwardType.ONLINE) {
                timeAward = mTAS.OnlineAward;
            } else {
                timeAward = mTAS.PowerAward;
            }

            mTAS.GainAward(timeAward.ItemID);
        }

        public override void OnViewActivated() {
            mTTEG.onStep.AddHandler(OnStep);
        }

        public override void OnViewDeactivate() {
            mTTEG.onStep.RemoveHandler(OnStep);
        }

        /// <summary>
        /// A step from either award trigger refreshes the kind currently shown, so a power step
        /// also refreshes an open online view.
        /// </summary>
        private void OnStep(TimeTrigger timeTrigger) {
            if (timeTrigger.Type == TimeTriggerType.ONLINE_AWARD
                || timeTrigger.Type == TimeTriggerType.POWER_AWARD) {
                TimeAwardItem timeAward;
                if (type == TimeAwardType.ONLINE) {
                    timeAward = mTAS.OnlineAward;
                    mTAVD.OnlineAwardInfo.Value = timeAward.TimeTrigger.CurrRemain.FormatTimeSpan(false, "d", "h", "m", "s");
                } else {
                    timeAward = mTAS.PowerAward;
                    if (timeAward.TimeTrigger.Completed) {
                        mTAVD.PowerAwardInfo.Value = CommonExtensions.GetLan("TIMEAWARD_POWER_INFO_2");
                    } else {
                        mTAVD.PowerAwardInfo.Value = CommonExtensions.GetLan("TIMEAWARD_POWER_INFO_1").Formatx(
                            timeAward.TimeTrigger.CurrRemain.FormatTimeSpan(false, "d", "h", "m", "s"));
                    }
                }

                mTAVD.CanGain.Value = timeAward.TimeTrigger.Completed;
            }
        }
    }
}
