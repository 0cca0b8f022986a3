/*
 * Drives the general treasure box screen by reading treasure state from GeneralService, asking
 * ItemService which open actions and place unlocks are allowed, and writing the results into
 * GeneralBoxViewData for the bound panel. UpdateInfo rebuilds the luck bar and the place grid and
 * then calls UpdateCD. For each open button, UpdateCD stores the first usable mode in the order
 * free, goods, paid in CoinType, GoldType or AdvanceType. The OpenBoxBy methods only send those
 * stored modes, so they reflect the last UpdateCD. Handlers added in OnViewActivated rerun these
 * updates while the view is active.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.Tips;
using Assets.Src.SG.M.MGeneral.Domain;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MProduction.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.M.MVip;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using FF.Event;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MGeneral.View
{
    class GeneralBoxPresenter : Presenter
    {
        [Inject(false)]
        private GeneralBoxViewData mGBVD = null;
        [Inject(false)]
        private GeneralService mGS = null;
        [Inject(false)]
        private ItemService mIS = null;
        [Inject(false)]
        private GeneralEventGroup mGEG = null;
        [Inject(false)]
        private ResourcesService mRS = null;
        [Inject(false)]
        private ProductionEventGroup mPEG = null;
        [Inject(false)]
        private ResourcesEventGroup mREG = null;
        [Inject(false)]
        private TipsService mTS = null;
        [Inject(false)]
        private VipService mVS = null;
        [Inject(false)]
        private PackagesService mPS = null;

        /// <summary>
        /// Used within one UpdateInfo pass so that only the first locked place failing the VIP
        /// check, and the first failing the level check, shows its demand text.
        /// </summary>
        private bool vipFirstUnsatisfy;
        private bool levelFirstUnsatisfy;

        public void UpdateInfo()
        {
            GeneralTreasure treasure = mGS.Treasure;
            // Casting both counts to Single makes this a float division, so 30 of 100 gives 0.3
            // instead of integer 0, and the label reads 30/100.
            mGBVD.LuckyBar.Update((Single)treasure.LuckNum / (Single)treasure.MaxLuckNum, String.Concat(treasure.LuckNum, "/", treasure.MaxLuckNum));
            // Reset before the place refresh so that a previous pass cannot suppress the first
            // demand message of this one.
            vipFirstUnsatisfy = false;
            levelFirstUnsatisfy = false;
            mGBVD.AwardList.RefreshDataList<GeneralTreasurePlace>(treasure.PlaceList, (data, item) =>
            {
                data.ShowBg.Value = true;
                data.ItemGrid.IconName.Value = "xunbao_suotou";
                if (!item.Opened)
                {
                    // For a locked place the cost text is the default message. The cost demand is
                    // read without a null check, so the action result is expected to contain one.
                    ActionResult result = mIS.TryToDoAction(LocalAction.GENERAL_TREASURE_OPEN_PLACE_NORMAL, item, null);
                    DemandResult demandResult = result.GetDemandResult(SGDemandType.COST_DEMAND_GE);
                    String info = FFExtensions.Formatx(CommonExtensions.GetLan("GENERAL_GENERALBOXVIEW_PLACE_COST"), demandResult.ExpectValue);
                    demandResult = result.GetDemandResult(SGDemandType.VIP_LEVEL_GE);
                    data.ItemGrid.ShowIcon.Value = false;
                    data.Info.Value = info;
                    // Only the first place that fails the VIP demand shows the VIP message, and
                    // later failing places get empty text and the lock icon. Example: if places 0,
                    // 1 and 2 all need a higher VIP, place 0 shows the message and places 1 and 2
                    // show the icon.
                    if (demandResult != null && !demandResult.Satisfied)
                    {
                        info = FFExtensions.Formatx(CommonExtensions.GetLan("GENERAL_GENERALBOXVIEW_PLACE_VIP_DEMAND"), demandResult.ExpectValue);
                        if (!vipFirstUnsatisfy)
                        {
                            vipFirstUnsatisfy = true;
                            data.Info.Value = info;
                            data.ItemGrid.ShowIcon.Value = false;
                        }
                        else
                        {
                            data.Info.Value = String.Empty;
                            data.ItemGrid.ShowIcon.Value = true;
                        }
                    }
                    // The level check runs after the VIP check and overwrites its text. A place
                    // that is the first to fail the level demand therefore shows the level message
                    // even if it also failed VIP.
                    demandResult = result.GetDemandResult(SGDemandType.PLAYER_LEVEL_GE);
                    if (demandResult != null && !demandResult.Satisfied)
                    {
                        info = String.Concat(demandResult.ExpectValue, CommonExtensions.GetLan("GENERAL_GENERALBOXVIEW_PLACE_LEVEL_DEMAND"));
                        if (!levelFirstUnsatisfy)
                        {
                            levelFirstUnsatisfy = true;
                            data.Info.Value = info;
                            data.ItemGrid.ShowIcon.Value = false;
                        }
                        else
                        {
                            data.Info.Value = String.Empty;
                            data.ItemGrid.ShowIcon.Value = true;
                        }
                    }
                }
                else
                {
                    // Opened places show neither text nor lock icon. Their award is filled in by
                    // the pass below.
                    data.Info.Value = String.Empty;
                    data.ItemGrid.ShowIcon.Value = false;
                }
            });
            // Stores each place's position as its grid ID, which the view reads back to call
            // ClickPlace. The award at the same position is applied only when AwardList has an
            // entry there.
            mGBVD.AwardList.ForEach((data, index) =>
            {
                data.ItemGrid.ID.Value = index;
                if (mGS.AwardList.Count > index)
                {
                    Award award = mGS.AwardList[index];
                    data.Update(award);
                }
            });
            // The cost texts depend on the same treasure state, so they are refreshed with every
            // info update.
            UpdateCD();
        }

        /// <summary>
        /// index goes straight into PlaceList, so it must be in range. A locked place goes on only
        /// when the VIP and player level demands are both met or absent; otherwise the click does
        /// nothing. OpenPlace runs only from the confirm box callback.
        /// </summary>
        public void ClickPlace(Int32 index)
        {
            GeneralTreasurePlace place = mGS.Treasure.PlaceList[index];
            if (!place.Opened)
            {
                ActionResult result = mIS.TryToDoAction(LocalAction.GENERAL_TREASURE_OPEN_PLACE_NORMAL, place, null);
                DemandResult demandResult = result.GetDemandResult(SGDemandType.VIP_LEVEL_GE);
                Boolean can = true;
                if (demandResult != null && !demandResult.Satisfied)
                {
                    can = false;
                }
                demandResult = result.GetDemandResult(SGDemandType.PLAYER_LEVEL_GE);
                if (demandResult != null && !demandResult.Satisfied)
                {
                    can = false;
                }
                if (can)
                {
                    // The cost demand is read here only to put its expected value into the confirm
                    // text.
                    demandResult = result.GetDemandResult(SGDemandType.COST_DEMAND_GE);
                    Action sDac = () =>
                     {
                         mGS.OpenPlace(place.ItemID);
                     };
                    String info = (String)Local.Ins["GENERAL_GENERALBOXVIEW_BUY_PLACE"];
                    info = FFExtensions.Formatx(info, demandResult.ExpectValue);
                    ViewFacade.OpenNormalConfirmBox(info, sDac, null, true, ConfirmBoxNotPromptType.EMPTY);
                }
            }
            else if (mGS.AwardList.Count > index)
            {
                // For an opened place, shows tips for the award at the same index, when one
                // exists.
                Award temp = mGS.AwardList[index];
                mTS.ShowTips(temp.ItemID, temp.Num);
            }
        }

        /// <summary>
        /// Sends the mode last chosen by UpdateCD, so the request matches the cost text the player
        /// sees.
        /// </summary>
        public void OpenBoxByCoin()
        {
            mGS.OpenGeneralTreasure(mGBVD.CoinType.Value);
        }

        public void OpenBoxByGold()
        {
            mGS.OpenGeneralTreasure(mGBVD.GoldType.Value);
        }

        public void OpenBoxByAdvance()
        {
            mGS.OpenGeneralTreasure(mGBVD.AdvanceType.Value);
        }

        /// <summary>
        /// Closing first and then opening makes GENERAL start fresh with argument 0, even if it was
        /// already open.
        /// </summary>
        public void OpenGeneral()
        {
            ViewService.CloseView("GENERAL");
            ViewService.OpenView("GENERAL", (Int32)0);
        }

        /// <summary>
        /// Both production events go to one handler, which filters by task. Each handler added here
        /// has a matching removal in OnViewDeactivate.
        /// </summary>
        public override void OnViewActivated()
        {
            mGEG.onGeneralBoxChanged.AddHandler(GenralBoxChangeHandler);
            mPEG.onProduceStep.AddHandler(OnProduceStepHandler);
            mREG.onResourcesChanged.AddHandler(ResourcesChangedHandler);
            mPEG.onTaskRemoved.AddHandler(OnProduceStepHandler);
        }


        /// <summary>
        /// The casts pick the RemoveHandler overload that takes a parameterless Handler, matching
        /// the parameterless handler methods.
        /// </summary>
        public override void OnViewDeactivate()
        {
            ((AbstractEvent<GeneralService, object, object, object, object, object>)mGEG.onGeneralBoxChanged).RemoveHandler(new Handler(GenralBoxChangeHandler));
            mPEG.onProduceStep.RemoveHandler(OnProduceStepHandler);
            ((AbstractEvent<Resource, long, long, long, object, object>)mREG.onResourcesChanged).RemoveHandler(new Handler(ResourcesChangedHandler));
            mPEG.onTaskRemoved.RemoveHandler(OnProduceStepHandler);

        }

        private void ResourcesChangedHandler()
        {
            UpdateInfo();
        }

        /// <summary>
        /// Refreshes the cost texts only when the producer's current task is the coin or gold
        /// free-times resource task, so steps from other producers are ignored.
        /// </summary>
        private void OnProduceStepHandler(Producer producer)
        {
            if (producer.GetTaskInProduction() == mRS.GetResourceTask(ResourcesType.GENERAL_TREASURE_COIN_FREE_TIMES) ||
                producer.GetTaskInProduction() == mRS.GetResourceTask(ResourcesType.GENERAL_TREASURE_GOLD_FREE_TIMES))
            {
                UpdateCD();
            }
        }

        private void GenralBoxChangeHandler()
        {
            UpdateInfo();
        }

        /// <summary>
        /// For both coin and gold, tries the free open, then the goods open, then the paid open,
        /// and takes the first whose cost demand is satisfied. The paid open is the fallback and is
        /// not checked. The openTimes payload lets each action check depend on how many times the
        /// treasure has been opened.
        /// </summary>
        private void UpdateCD()
        {
            GeneralTreasure treasure = mGS.Treasure;
            Dictionary<String, Object> payload = new Dictionary<string, object>();
            payload["openTimes"] = treasure.OpenTimes;
            ActionResult result = null;
            DemandResult demand = null;
            String info = String.Empty;
            result = mIS.TryToDoAction(LocalAction.GENERAL_TREASURE_OPEN_FREE_COIN, treasure, payload);
            demand = result.GetDemandResult(SGDemandType.COST_DEMAND_GE);
            if (demand.Satisfied)
            {
                // The remaining-times template gets ExpectValue and then CurrValue, in that order.
                info = FFExtensions.Formatx(CommonExtensions.GetLan("GENERAL_GENERALBOXVIEW_REMAINTIMES_INFO"), demand.ExpectValue, demand.CurrValue);
                mGBVD.CoinType.Value = OpenGeneralTreasureType.FREE_COIN_OPEN;
            }
            else
            {
                result = mIS.TryToDoAction(LocalAction.GENERAL_TREASURE_OPEN_GOODS_COIN_OPEN, treasure, payload);
                demand = result.GetDemandResult(SGDemandType.COST_DEMAND_GE);
                if (demand.Satisfied)
                {
                    // The goods text is the model name, the current count and the expected count:
                    // holding 3 of 1 needed gives the name followed by :3/1.
                    info = String.Concat(demand.Model.Name, ":", demand.CurrValue, "/", demand.ExpectValue);
                    mGBVD.CoinType.Value = OpenGeneralTreasureType.GOODS_COIN_OPEN;
                }
                else
                {
                    result = mIS.TryToDoAction(LocalAction.GENERAL_TREASURE_OPEN_COIN, treasure, payload);
                    demand = result.GetDemandResult(SGDemandType.COST_DEMAND_GE);
                    // The paid text is the expected amount directly followed by the model name,
                    // for example 200 and then the name.
                    info = String.Concat(demand.ExpectValue, demand.Model.Name);
                    mGBVD.CoinType.Value = OpenGeneralTreasureType.COIN_OPEN;
                }
            }
            ProduceTask task = mRS.GetResourceTask(ResourcesType.GENERAL_TREASURE_COIN_FREE_TIMES);
            // When the coin free-times resource has a task, its remaining time is added on a new
            // line in d, h, m and s units.
            if (task != null)
            {
                info = info + "\n" + FFExtensions.Formatx(CommonExtensions.GetLan("GENERAL_GENERALBOXVIEW_TIMES_INFO"), CommonExtensions.FormatTimeSpan(task.CurrRemain, false, "d", "h", "m", "s"));
            }
            mGBVD.CoinCost.Value = info;

            // Gold repeats the coin sequence using the sycee actions and the gold free-times task.
            result = mIS.TryToDoAction(LocalAction.GENERAL_TREASURE_OPEN_FREE_SYCEE, treasure, payload);
            demand = result.GetDemandResult(SGDemandType.COST_DEMAND_GE);
            if (demand.Satisfied)
            {
                info = FFExtensions.Formatx(CommonExtensions.GetLan("GENERAL_GENERALBOXVIEW_REMAINTIMES_INFO"), demand.ExpectValue, demand.CurrValue);
                mGBVD.GoldType.Value = OpenGeneralTreasureType.FREE_SYCEE_OPEN;
            }
            else
            {
                result = mIS.TryToDoAction(LocalAction.GENERAL_TREASURE_OPEN_GOODS_SYCEE_OPEN, treasure, payload);
                demand = result.GetDemandResult(SGDemandType.COST_DEMAND_GE);
                if (demand.Satisfied)
                {
                    info = String.Concat(demand.Model.Name, ":", demand.CurrValue, "/", demand.ExpectValue);
                    mGBVD.GoldType.Value = OpenGeneralTreasureType.GOODS_SYCEE_OPEN;
                }
                else
                {
                    result = mIS.TryToDoAction(LocalAction.GENERAL_TREASURE_OPEN_SYCEE, treasure, payload);
                    demand = result.GetDemandResult(SGDemandType.COST_DEMAND_GE);
                    info = String.Concat(demand.ExpectValue, demand.Model.Name);
                    mGBVD.GoldType.Value = OpenGeneralTreasureType.SYCEE_OPEN;
                }
            }
            task = mRS.GetResourceTask(ResourcesType.GENERAL_TREASURE_GOLD_FREE_TIMES);
            if (task != null)
            {
                info = info + "\n" + FFExtensions.Formatx(CommonExtensions.GetLan("GENERAL_GENERALBOXVIEW_TIMES_INFO"), CommonExtensions.FormatTimeSpan(task.CurrRemain, false, "d", "h", "m", "s"));
            }
            mGBVD.GoldCost.Value = info;

            // VipLevel 7 or above shows the advanced button. At 6 or below, AdvanceType and
            // AdvanceCost keep their previous values.
            mGBVD.ShowAdvance.Value = mVS.VipLevel > 6;

            if (mGBVD.ShowAdvance.Value)
            {

                // The advanced button has no free mode: it tries goods first and then the paid
                // high sycee open, and it appends a line with treasure.NeedTimes in either case.
                result = mIS.TryToDoAction(LocalAction.GENERAL_TREASURE_OPEN_GOODS_HIGH_SYCEE_OPEN, treasure, payload);
                demand = result.GetDemandResult(SGDemandType.COST_DEMAND_GE);
                if (demand.Satisfied)
                {
                    info = String.Concat(demand.Model.Name, ":", demand.CurrValue, "/", demand.ExpectValue);
                    mGBVD.AdvanceType.Value = OpenGeneralTreasureType.GOODS_HIGH_SYCEE_OPEN;
                }
                else
                {
                    result = mIS.TryToDoAction(LocalAction.GENERAL_TREASURE_OPEN_HIGH_SYCEE, treasure, payload);
                    demand = result.GetDemandResult(SGDemandType.COST_DEMAND_GE);
                    info = String.Concat(demand.ExpectValue, demand.Model.Name);
                    mGBVD.AdvanceType.Value = OpenGeneralTreasureType.HIGH_SYCEE_OPEN;
                }
                info = info + "\n" + FFExtensions.Formatx(CommonExtensions.GetLan("GENERAL_GENERALBOXVIEW_GAIN_INFO"), treasure.NeedTimes);
                mGBVD.AdvanceCost.Value = info;
            }
        }

        public void OpenLuckTip()
        {
            ViewFacade.OpenCommonSADesc(CommonExtensions.GetLan("GENERAL_GENERALBOXVIEW_LUCK_TIP"));
        }
    }
}
