/*
 * Holds the observable values a mission list row binds to, and fills them from a Mission domain
 * object. Init creates every value with an empty or false default and localises the four button
 * captions once. UpdateMissionData then copies the state flags, the icon and the first condition's
 * numbers, and derives the progress line from the finished, accepted and weekly states. Subclasses
 * inherit both steps and may override UpdateMissionData.
 */
using FF.Event.Observable;
using Object = System.Object;
using Type = System.Type;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Common;
namespace Assets.Src.SG.M.MMission.View
{
    /// <summary>
    /// 任务对象的视图数据
    /// </summary>
    abstract class MissionItemViewData : ViewData
    {
        protected MissionItemViewData() { }

        /// <summary>
        /// Creates each observable before any binding reads it, so a row bound before its first
        /// UpdateMissionData shows ID 0, empty texts and all flags false.
        /// </summary>
        protected override void Init()
        {
            ItemID = NewVal(0);
            MissionName = NewVal(string.Empty);
            MissionDesc = NewVal(string.Empty);
            MissionProgress = NewVal(string.Empty);
            LockDesc = NewVal(string.Empty);
            IsFinish = NewVal(false);
            IsAccepted = NewVal(false);
            IsAcceptable = NewVal(false);
            IsLock = NewVal(false);
            IsUnlock = NewVal(false);
            CurrValue = NewVal(0L);
            ExpectValue = NewVal(0L);
            ShowCurrValue = NewVal(string.Empty);
            ShowExpectValue = NewVal(string.Empty);
            Mission = NewVal<Mission>(null);
            // Button captions are looked up through GetLan only here, so later mission updates do
            // not refresh them.
            GotoBtnText = NewVal("MISSION_GO_TO_BTN_TEXT".GetLan());
            RewardBtnText = NewVal("MISSION_REWARD_BTN_TEXT".GetLan());
            AcceptBtnText = NewVal("MISSION_ACCEPT_BTN_TEXT".GetLan());
            FinishBtnText = NewVal("MISSION_FINISH_BTN_TEXT".GetLan());
            IconName = NewVal(string.Empty);
            ShowProgressDesc = NewVal(false);
        }
        
        public ObsVal<int> ItemID {get;private set;}
        public ObsVal<string> MissionName {get;private set;}
        public ObsVal<string> MissionDesc {get;private set;}
        public ObsVal<string> MissionProgress {get;private set;}
        public ObsVal<string> LockDesc {get;private set;}
        public ObsVal<bool> IsFinish {get;private set;}
        public ObsVal<bool> IsAccepted {get;private set;}
        public ObsVal<bool> IsAcceptable {get;private set;}
        public ObsVal<bool> IsLock {get;private set;}
        public ObsVal<bool> IsUnlock {get;private set;}
        public ObsVal<long> CurrValue {get;private set;}
        public ObsVal<long> ExpectValue {get;private set;}
        public ObsVal<string> ShowCurrValue {get;private set;}
        public ObsVal<string> ShowExpectValue {get;private set;}
        public ObsVal<Mission> Mission { get; private set; }
        public ObsVal<string> GotoBtnText { get; private set; }
        public ObsVal<string> RewardBtnText { get; private set; }
        public ObsVal<string> AcceptBtnText { get; private set; }
        public ObsVal<string> FinishBtnText { get; private set; }
        public ObsVal<string> IconName { get; private set; }
        public ObsVal<bool> ShowProgressDesc { get; private set; }

        public virtual void UpdateMissionData (Mission mission)
        {
            Mission.Value = mission;
            IconName.Value = mission.Model.IconName;
            ItemID.Value = mission.ItemID;
            MissionName.Value = mission.Name;
            MissionDesc.Value = mission.Model.Desc;
            IsLock.Value = mission.IsLock;
            IsUnlock.Value = mission.IsUnLock;
            IsFinish.Value = mission.IsFinished;
            IsAccepted.Value = mission.IsAccepted;
            IsAcceptable.Value = mission.IsAcceptable;

            // Only the first condition feeds the numeric and display values, so the mission must
            // carry at least one condition or this indexing throws.
            MissionCondition condition = mission.ConditionList[0];
            CurrValue.Value = condition.Current;
            ExpectValue.Value = condition.Expect;
            ShowCurrValue.Value = condition.ShowCurrent;
            ShowExpectValue.Value = condition.ShowExpect;

            // Progress text is reset to empty first, so a mission that is not finished, not
            // accepted and not a matching weekly case ends with no progress line.
            ShowProgressDesc.Value = true;
            MissionProgress.Value = string.Empty;
            // Finished takes priority: the green finished label is set and the accepted and weekly
            // branches are skipped.
            if (IsFinish)
            {
                MissionProgress.Value = "MISSION_FINISHED".GetLan().FormatGreen();
            }
            else
            {
                if (IsAccepted)
                {
                    MissionProgress.Value = ("MISSION_PROGRESS_DESC".GetLan()).Formatx(condition.ShowCurrent, condition.ShowExpect);
                }

                // For weekly missions that are acceptable or locked, an equipment-chip reward
                // replaces any progress text set just above.
                if (mission.Model.MissionType == SGMissionType.WEEKLY)
                {
                    if (IsAcceptable || IsLock)
                    {
                        Award equipAward = null;
                        // Only the first award whose model is a GoodsModel is examined. The loop
                        // breaks on it whether or not it is an equipment chip, so a chip listed
                        // after another goods award is not found.
                        foreach (Award award in mission.AwardList)
                        {
                            if (award.Model is GoodsModel)
                            {
                                GoodsModel goods = (GoodsModel)award.Model;
                                if (goods.GoodsType == GoodsType.EQUIP_CHIP)
                                {
                                    equipAward = award;
                                }
                                break;
                            }
                        }
                        
                        // With no chip found, the progress text keeps its earlier value; otherwise
                        // the weekly description embeds the equipment phrase, coloured by the
                        // award's quality.
                        if(equipAward.IsNotNull())
                        {
                            MissionProgress.Value = "MISSION_WEEKLY_DESC".GetLan().Formatx("MISSION_WEEKLY_EQUIP_DESC".GetLan().FormatColor(Qualitys.GetColor(equipAward.Quality)));
                        }
                    }
                }
            }
        }
    }
}
