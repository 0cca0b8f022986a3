/*
 * Runs the legion welfare screen. The view forwards taps to the public methods here, which call
 * welfare, world and tips services or open other views. On activation it adds handlers for
 * resource changes, welfare changes and successful allocations, then asks the welfare service for
 * fresh info. The handlers rewrite the shared LegionWelfareViewData that the panel is bound to.
 * Resource changes refresh only the daily section, allocation success refreshes only the battle
 * section, and a welfare change refreshes all three. Deactivation removes the same three handlers,
 * so activation and deactivation must come in pairs.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.Tips;
using Assets.Src.SG.M.MIcon;
using Assets.Src.SG.M.MLegionWelfare.Domain;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System.Domain;
using FF.IOC.Injection;
namespace Assets.Src.SG.M.MLegionWelfare.View
{
    internal class LegionWelfarePresenter : Presenter
    {
        [Inject]
        private LegionWelfareViewData mLWVD;
        [Inject]
        private LegionWelfareEventGroup lweg;
        [Inject]
        private LegionWelfareService mLWS;
        [Inject]
        private Assets.Src.SG.System.ItemService mIS;
        [Inject]
        private WorldService mWS;
        [Inject]
        private ResourcesService mRS;
        [Inject]
        private ResourcesEventGroup mREG;
        [Inject]
        private TipsService mTS;

        /// <summary>
        /// Localized descriptions for active levels 1 to 5. The list is built on the first
        /// UpdateActiveWelfare call, reused afterwards, and read at index ActiveLevel - 1.
        /// </summary>
        private List<string> descList;

        /// <summary>
        /// Tab bar selection and content visibility get the same index, so the highlighted tab and
        /// the visible page stay in step. The index comes from the view's opening argument or its
        /// tab events.
        /// </summary>
        public void SelectTab(int index)
        {
            mLWVD.Tabbar.SelectedIndex.Value = index;
            mLWVD.ContentVisible.Select(index);
        }

        public void CheckAward(int itemID, long num)
        {
            mTS.ShowTips(itemID, num);
        }

        public void CheckDailyWelfare()
        {
            ViewFacade.OpenDailyWelfareInfo();
        }

        public void GainDailyWelfare()
        {
            mLWS.ReceiveWelfare();
        }

        public void Allocation(int itemID)
        {
            ViewFacade.OpenBattleWelfareAllocation(itemID);
        }

        public void CheckAllocationDetail()
        {
        }

        public void CheckActiveRank()
        {
            ViewFacade.OpenLegionActiveRank();
        }

        public void GainActiveAward()
        {
            mLWS.ReceiveActiveWelfare();
        }

        /// <summary>
        /// The world state changes first, then this view and the view named "LEGION" are both
        /// closed.
        /// </summary>
        public void Collect()
        {
            mWS.ChangeaWorldState(WorldState.OVERSEAS);
            CloseView();
            ViewService.CloseView("LEGION");
        }

        public override void OnViewActivated()
        {
            mREG.onResourcesChanged.AddHandler(ResourcesChangedHandler);
            lweg.onLegionWelfareChanged.AddHandler(LegionWelfareChangedHandler);
            lweg.onAllocateSuccessed.AddHandler(AllocateSuccessedHandler);

            // The handlers are attached before the request, so a welfare-changed event raised by
            // the reply still reaches LegionWelfareChangedHandler, even if it fires at once.
            mLWS.GetLegionWelfareInfo();
        }

        public override void OnViewDeactivate()
        {
            mREG.onResourcesChanged.RemoveHandler(ResourcesChangedHandler);
            lweg.onLegionWelfareChanged.RemoveHandler(LegionWelfareChangedHandler);
            lweg.onAllocateSuccessed.RemoveHandler(AllocateSuccessedHandler);
        }

        private void ResourcesChangedHandler()
        {
            UpdateDailyWelfare();
        }

        private void AllocateSuccessedHandler()
        {
            UpdateBattleWelfare();
        }

        private void LegionWelfareChangedHandler()
        {
            UpdateDailyWelfare();
            UpdateBattleWelfare();
            UpdateActiveWelfare();
        }

        private void UpdateDailyWelfare()
        {
            DailyWelfareViewData data = mLWVD.DaliyWelfare;
            // Each line is a localized label followed by the raw service value, for example the
            // level label then 3.
            data.Level.Value = CommonExtensions.GetLan("LEGION_LEGIONWELFAREVIEW_LEVEL") + mLWS.Level;
            data.Constructions.Value = CommonExtensions.GetLan("LEGION_LEGIONWELFAREVIEW_CONSTRUCTIONS") + mLWS.Constructions;
            data.Donate.Value = CommonExtensions.GetLan("LEGION_LEGIONWELFAREVIEW_CONSTRUCTION") + mLWS.Donate;

            Dictionary<string, object> param = new Dictionary<string, object>();
            // Takes only the first welfare-owner item model. If there is none, model stays null
            // and is still passed to TryToDoAction.
            LegionWelfareModel model = null;
            foreach (LegionWelfareModel tmp in mIS.GetItemModels<LegionWelfareModel>(SGItemType.LEGION_WELFARE_OWNER, null))
            {
                model = tmp;
                break;
            }
            // The action is evaluated for the current legion level, and its result supplies both
            // the cost demand and the award list.
            param["level"] = mLWS.Level;
            ActionResult result = mIS.TryToDoAction(LocalAction.LEGION_WELFARE_REWARD_NORMAL, model, param);
            // This cost demand gives the displayed cost (ExpectValue) and whether the daily
            // welfare can be collected (Satisfied, used below).
            DemandResult costDr = result.GetDemandResult(SGDemandType.COST_DEMAND_GE);
            data.Cost.Value = CommonExtensions.GetLan("LEGION_LEGIONWELFAREVIEW_COST") + costDr.ExpectValue;
            IList<Award> awards = result.Awards.Stream<Award>().Filter(
                delegate(Award award)
                {
                    return award.Num > 0;
                }
            ).ToList<Award>();
            // Rebuilds the award grid from result.Awards, updating one grid item per Award.
            data.Award.RefreshDataList(result.Awards, delegate(AwardGridViewData item, Award award)
            {
                item.Update(award);
            }
            );

            // ShowGain is always the opposite of ShowGained, so exactly one of the collect and
            // collected states is shown.
            data.CanGain.Value = costDr.Satisfied;
            data.ShowGained.Value = mLWS.HasGainDaily;
            data.ShowGain.Value = !data.ShowGained.Value;
        }

        private void UpdateBattleWelfare()
        {
            // Every battle award's Model is cast to GoodsModel, so an award with any other model
            // type throws InvalidCastException here.
            mLWVD.BattleWelfare.goodsItemList.RefreshDataList(mLWS.BattleWelfareAwards, delegate(CommonGoodsItemViewData data, Award award)
            {
                data.OperationInfo.Value = CommonExtensions.GetLan("LEGION_LEGIONWELFAREVIEW_ALLOCATION_BTN");
                GoodsModel goodsModel = (GoodsModel)award.Model;
                data.ItemID.Value = goodsModel.ItemID;
                data.Goods.HasRightDesc.Value = true;
                // extraDesc is either empty or the extra text in brackets. With extra text "S" it
                // becomes "[S]". It then shows quality-coloured as the right-hand description and
                // is also appended to the coloured name.
                string extraDesc = string.Empty;
                if (goodsModel.ExtraDesc.IsNotBlank())
                {
                    extraDesc = extraDesc + "[" + goodsModel.ExtraDesc + "]";
                }
                data.Goods.RightDesc.Value = CommonExtensions.FormatColor(extraDesc, Qualitys.GetColor(goodsModel.Quality));
                string str = string.Empty + CommonExtensions.FormatColor(goodsModel.Name + extraDesc, Qualitys.GetColor(goodsModel.Quality));
                data.Name.Value = str;
                data.Desc.Value = goodsModel.DetailDesc;
                data.Goods.HasLeftDesc.Value = false;
                data.Goods.SetItemID(goodsModel.ItemID);
                data.Goods.SetBgNameByQuality(goodsModel.Quality);
                // Every row gets the allocation button label and is operable. The view's
                // OperationBtn handler reads the ItemID set above to open the allocation view.
                data.CanOperation.Value = true;
            }
            );
        }

        private void UpdateActiveWelfare()
        {
            DailyActiveViewData data = mLWVD.DailyActive;
            // LevelInfo is rebuilt from scratch: "Lv", then one "vip" entry per decimal digit.
            // Level 12 gives "Lv", "vip1", "vip2".
            data.LevelInfo.Clear();
            data.LevelInfo.Add("Lv");
            foreach (char s in mLWS.ActiveLevel.ToString().ToCharArray())
            {
                data.LevelInfo.Add("vip" + s);
            }
            // Casting ActiveExp to float makes the division fractional: 30 of 120 gives 0.25 with
            // the text "30/120". If ActiveMaxExp is 0, the ratio becomes NaN or infinity.
            data.ExpBar.Update((float)mLWS.ActiveExp / mLWS.ActiveMaxExp, mLWS.ActiveExp + "/" + mLWS.ActiveMaxExp);
            if (descList.IsNull())
            {
                descList = new List<string>()
                {
                    CommonExtensions.GetLan("LEGION_LEGIONWELFAREVIEW_ACTIVE_WELFARE_LEVEL_INFO_1"),
                    CommonExtensions.GetLan("LEGION_LEGIONWELFAREVIEW_ACTIVE_WELFARE_LEVEL_INFO_2"),
                    CommonExtensions.GetLan("LEGION_LEGIONWELFAREVIEW_ACTIVE_WELFARE_LEVEL_INFO_3"),
                    CommonExtensions.GetLan("LEGION_LEGIONWELFAREVIEW_ACTIVE_WELFARE_LEVEL_INFO_4"),
                    CommonExtensions.GetLan("LEGION_LEGIONWELFAREVIEW_ACTIVE_WELFARE_LEVEL_INFO_5")
                };
            }
            data.LevelTitle.Value = "Lv." + mLWS.ActiveLevel + CommonExtensions.GetLan("LEGION_LEGIONWELFAREVIEW_ACTIVE_WELFARE");
            // Only levels 1 to 5 have a description. A level of 0 or above 5 throws
            // ArgumentOutOfRangeException.
            data.Info.Value = descList[mLWS.ActiveLevel - 1];

            // Each mission's model is cast to LegionAMissionModel. Progress reads as the limit
            // label plus finished and maximum counts, for example 2/5.
            data.ActiveItemList.RefreshDataList(mLWS.MissionList.ToList<LegionActiveMission>(), delegate(LegionActiveItemViewData item, LegionActiveMission mission)
            {
                LegionAMissionModel model = (LegionAMissionModel)mission.Model;
                item.Icon.HasRightDesc.Value = false;
                item.Icon.ItemID.Value = model.ItemID;
                item.Icon.IconName.Value = model.IconName;
                item.Name.Value = model.Name;
                item.Desc.Value = model.AwardDesc;
                string limit = CommonExtensions.GetLan("LEGION_LEGIONWELFAREVIEW_ACTIVE_WELFARE_LIMIT");
                item.Progress.Value = limit + mission.FinishTimes + "/" + model.MaxMissNum;
            }
            );

            // ShowGain and NoGain are complements based on the awards still to collect, while
            // NoGained depends only on the awards already collected.
            data.ShowGain.Value = mLWS.GainAwardList.IsNotBlank<Award>();
            data.NoGain.Value = mLWS.GainAwardList.IsBlank<Award>();
            data.NoGained.Value = mLWS.GainedAwardList.IsBlank<Award>();
            data.GainAwardList.RefreshDataList(mLWS.GainAwardList, delegate(IconDescViewData item, Award award)
            {
                // Both award lists use the same mapping: the formatted count, and an icon name of
                // "small_" plus the item ID, so item 1001 gives "small_1001".
                item.Desc.Value = award.Num.Format_resource();
                item.IconName.Value = "small_" + award.Model.ItemID;
            }
            );
            data.GainedAwardList.RefreshDataList(mLWS.GainedAwardList, delegate(IconDescViewData item, Award award)
            {
                item.Desc.Value = award.Num.Format_resource();
                item.IconName.Value = "small_" + award.Model.ItemID;
            }
            );
        }
    }
}
