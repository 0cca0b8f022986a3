/*
 * Runs the ready-phase screen of a capital war. It fills the shared view data with the inspire
 * bonus text and the coin and gold costs, looks up the target capital and the activity timer, and
 * loads the attack and defend rank lists. UpdateData (or UpdateInfo) must run before the view is
 * activated, because activation and every rank and inspire method dereference the cached `info`.
 * While the view is active it listens for rank changes and time trigger steps, and it removes both
 * handlers on deactivation. Inspire requests run as jobs and rewrite the capacity and cost texts
 * from the server reply.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCapitalWar.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MGroupWar;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MRank;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.M.MStagedActivity;
using Assets.Src.SG.M.MStagedActivity.Domain;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System.Domain;
using static Assets.Src.SG.System.ServerService;
using FF;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MCapitalWar.View
{
    class CapitalWarReadyPresenter : Assets.Src.Core.Framework.Presenter
    {
        [Inject(false)]
        private CapitalWarReadyViewData mViewData;

        [Inject(false)]
        private CapitalWarService mCWS;

        [Inject(false)]
        private RankService mRS;

        [Inject(false)]
        private RankEventGroup reg;

        [Inject(false)]
        private LegionService mLS;

        [Inject(false)]
        private StagedActivityService mSAS;

        [Inject(false)]
        private CapitalWarRemoteService mCWRS;

        [Inject(false)]
        private Assets.Src.SG.System.TimeTriggerEventGroup mTTEG;

        [Inject(false)]
        private GroupWarService mGWS;

        [Inject(false)]
        private FloatService mFS;
        public CapitalWarReadyPresenter() : base()
        {

        }

        /// <summary>
        /// Capital info for the current target, set only by UpdateInfo and null until then.
        /// </summary>
        private CapitalWarInfo info;

        /// <summary>
        /// Builds the bonus line as the localized header followed by "  name+value" for each
        /// capacity, sorted by capacity id. When there is no inspire addition it appends the
        /// no-bonus text and the level stays 0. It then evaluates both cost formulas with that
        /// level and finally refreshes the capital info for the DTO's target.
        /// </summary>
        public void UpdateData(Assets.Src.SG.Server.DTO.CapitalWarMemberDTO dto)
        {
            string capicityText = "CAPITAL_WAR_READY_VIEW_CAPICITY_INFO".GetLan();
            int level = 0;
            if (dto.inspireAddition.IsNotNull())
            {
                // Sorts the DTO's own list in place, so the caller's list order changes too.
                dto.inspireAddition.capacities.Sort(Comparor);
                foreach (var a in dto.inspireAddition.capacities)
                {
                    CapacityType type = (CapacityType)a.capacity;
                    capicityText += "  " + (string)Local.Ins["CAPACITY_NAME_" + type.GetName()] + "+" + CapacityTypes.ToString(type, a.value);
                }
                level = dto.inspireAddition.level;
            }
            else
            {
                capicityText += "CAPITAL_WAR_READY_VIEW_NO_CAPICITY_INFO".GetLan();
            }
            // The cost formulas are localized Lua expressions that read "level", so with no
            // inspire the costs shown are the level-0 costs.
            Dictionary<string, object> fxArgs = new Dictionary<string, object>() { { "level", level } };
            mViewData.CoinCostText.Value = Assets.Src.Core.Common.LuaUtils.RunFxGetInt("CAPITAL_WAR_READY_VIEW_COIN_COST_VALUE".GetLan(), fxArgs).ToString();
            mViewData.GoldCostText.Value = Assets.Src.Core.Common.LuaUtils.RunFxGetInt("CAPITAL_WAR_READY_VIEW_GOLD_COST_VALUE".GetLan(), fxArgs).ToString();
            mViewData.CapicityText.Value = capicityText;

            UpdateInfo(dto.capitalTargetID);
        }

        /// <summary>
        /// Caches the capital info for itemID and shows the activity's remaining time. It is also
        /// re-run on each staged-activity tick, so the time text keeps updating while the panel is
        /// open.
        /// </summary>
        public void UpdateInfo(int itemID)
        {
            info = mCWS.GetCapitalInfo(itemID);
            var activity = mSAS.GetActivity(Assets.Src.SG.Server.Enum.ActivityType.CAPITAL_WAR);
            mViewData.TimeText.Value = "CAPITAL_WAR_READY_VIEW_TIME_INFO".GetLan().Formatx(activity.RemainTimeTrigger.CurrRemain.FormatTimeSpan(false, "d", "h", "m", "s"));
            // This relies on the enum order of ActivityState. Once the activity has moved past
            // READY, the ready panel closes itself and the group war service is asked to check
            // this capital's group war.
            if (activity.State > Assets.Src.SG.Server.Enum.ActivityState.READY)
            {
                CloseView();
                mGWS.CheckGroupWar(info.GroupWarID);
            }
        }

        /// <summary>
        /// Requests rank info for the selected tab without clearing the cached rank first. The view
        /// calls it from NextBtn, while GetRank is used when the tab changes.
        /// </summary>
        public void LoadRank()
        {
            var type = info.DefendRankType;
            if (mViewData.Attack)
            {
                type = info.AttackRankType;
            }
            mRS.GetRankInfo(type);
        }

        /// <summary>
        /// Clears the selected tab's cached rank before requesting it, so a tab switch starts from
        /// an empty list instead of mixing in entries from an earlier load.
        /// </summary>
        public void GetRank()
        {
            var type = info.DefendRankType;
            if (mViewData.Attack)
            {
                type = info.AttackRankType;
            }
            var rank = mRS.GetRank(type);
            rank.Clear();
            mRS.GetRankInfo(type);
        }

        public void InspireByCoin()
        {
            // The coin button sends the CAPITAL_WAR_GOLD inspire type; the UI names and the server
            // enum names differ.
            DoInspire(Assets.Src.SG.Server.Enum.InspireType.CAPITAL_WAR_GOLD).RunAsJob();
        }

        public void InspireByGold()
        {
            // The gold button sends CAPITAL_WAR_SYCEE.
            DoInspire(Assets.Src.SG.Server.Enum.InspireType.CAPITAL_WAR_SYCEE).RunAsJob();
        }

        public override void OnViewActivated()
        {
            base.OnViewActivated();
            // Both handlers must be removed in OnViewDeactivate, which removes exactly these two.
            reg.OnRankChange.AddHandler(RankChangedHandler);
            mTTEG.onStep.AddHandler(StepHandler);
            // Both ranks are reloaded from scratch here because UpdateRank shows the MaxNum of
            // both sides, not just the selected tab.
            var rank = mRS.GetRank(info.AttackRankType);
            rank.Clear();
            mRS.GetRankInfo(info.AttackRankType);

            rank = mRS.GetRank(info.DefendRankType);
            rank.Clear();
            mRS.GetRankInfo(info.DefendRankType);
        }

        public override void OnViewDeactivate()
        {
            base.OnViewDeactivate();
            reg.OnRankChange.RemoveHandler(RankChangedHandler);
            mTTEG.onStep.RemoveHandler(StepHandler);
        }

        private void StepHandler(Assets.Src.SG.System.Domain.TimeTrigger sender)
        {
            // Only staged-activity ticks matter here; each one can close the view through
            // UpdateInfo.
            if (sender.Type == TimeTriggerType.STAGED_ACTIVITY)
            {
                UpdateInfo(info.ItemID);
            }
        }

        private void RankChangedHandler()
        {
            UpdateRank();
        }

        /// <summary>
        /// Runs on every rank change. It writes the attack and defend headers from each rank's
        /// MaxNum, then fills the list from the selected tab's stream only, and shows the next
        /// button when that rank reports another page.
        /// </summary>
        private void UpdateRank()
        {
            //attack
            var rank = mRS.GetRank(info.AttackRankType);
            mViewData.AttackText.Value = "CAPITAL_WAR_READY_VIEW_LEGION_INFO".GetLan().FormatRed() + " " + rank.MaxNum;
            //defend
            rank = mRS.GetRank(info.DefendRankType);
            mViewData.DefendText.Value = rank.MaxNum + " " + info.LegionName.FormatColor(Color.blue);

            if (mViewData.Attack)
            {
                rank = mRS.GetRank(info.AttackRankType);
            }
            else
            {
                rank = mRS.GetRank(info.DefendRankType);
            }

            mViewData.RankItemList.RefreshDataList(rank.Stream.ToList(), (data, item) =>
            {
                data.Rank.Value = item.Rank.ToString();
                data.Name.Value = item.PlayerName;
                data.LegionName.Value = item.LegionName;
                data.Power.Value = item.Power.Format_resource();
            });
            mViewData.ShowNext.Value = rank.HasNextPage;
        }

        /// <summary>
        /// Sends an inspire request and yields until it completes. On success it rebuilds the bonus
        /// text and both costs from the returned InspireAdditionDTO, the same way UpdateData does,
        /// and floats a success message. On failure nothing in the view changes.
        /// </summary>
        private IEnumerator<Yieldable> DoInspire(Assets.Src.SG.Server.Enum.InspireType type)
        {
            // The inspire item id comes from the localization table and is cast to int, so that
            // entry must hold an int.
            var itemID = (int)Local.Ins["CAPITAL_WAR_READY_VIEW_INSPIRE_ITEMID"];
            {
                var result = mCWRS.Inspire(info.ItemID, itemID, (int)type);
                yield return result;
                if (result.Succeed)
                {
                    var dto = result.Response.GetBody<Assets.Src.SG.Server.DTO.InspireAdditionDTO>();
                    //update viewdata
                    string capicityText = "CAPITAL_WAR_READY_VIEW_CAPICITY_INFO".GetLan();
                    dto.capacities.Sort(Comparor);
                    foreach (var a in dto.capacities)
                    {
                        CapacityType capacityType = (CapacityType)a.capacity;
                        capicityText += "  " + (string)Local.Ins["CAPACITY_NAME_" + capacityType.GetName()] + "+" + CapacityTypes.ToString(capacityType, a.value);
                    }
                    mViewData.CapicityText.Value = capicityText;
                    Dictionary<string, object> fxArgs = new Dictionary<string, object>() { { "level", dto.level } };
                    mViewData.CoinCostText.Value = Assets.Src.Core.Common.LuaUtils.RunFxGetInt("CAPITAL_WAR_READY_VIEW_COIN_COST_VALUE".GetLan(), fxArgs).ToString();
                    mViewData.GoldCostText.Value = Assets.Src.Core.Common.LuaUtils.RunFxGetInt("CAPITAL_WAR_READY_VIEW_GOLD_COST_VALUE".GetLan(), fxArgs).ToString();
                    mFS.Float("CAPITAL_WAR_READY_VIEW_INSPIRE_SUCCESS".GetLan());
                }
            }
        }

        /// <summary>
        /// Sorts ascending by capacity id: for ids 3 and 1 it returns 2, so 1 is listed before 3.
        /// </summary>
        private int Comparor(Assets.Src.SG.Server.DTO.CapacityDTO a, Assets.Src.SG.Server.DTO.CapacityDTO b)
        {
            return a.capacity - b.capacity;
        }
    }
}
