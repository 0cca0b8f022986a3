/*
 * Repeats one campaign level automatically, up to Count runs. OnViewLoad reads the level id, run
 * count and form from the view arguments and works out which resource a run costs. OnViewActivated
 * starts the HangUp coroutine as a job, and OnViewDeactivate stops it. For each run, HangUp adds
 * an entry, has the panel count down, calls MopUp on the server and fills the entry with awards,
 * repair cost and lost soldiers.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.M.MCampaign.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using static Assets.Src.SG.System.ServerService;
using Assets.Src.SG.M.MCommon.Report.Domain.Troop;
using Assets.Src.SG.Server.DTO;
using FF.Event.Observable;
using FF.Worker;
using FF.IOC.Injection;
using FF.Event;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon.Report;

namespace Assets.Src.SG.M.MCampaignMap.HangUp
{
    class CampaignHangUpPresenter : Presenter
    {
        [Inject]
        CampaignHangUpViewData mViewData;
        [Inject]
        CampaignRemoteService mCampaignRS;
        [Inject]
        FormService mFormService;
        [Inject]
        ItemService mItemService;
        [Inject]
        ResourcesService mResService;
        [Inject]
        ResourcesEventGroup mResEG;

        FormInfo mFormInfo;

        FF.Worker.Job hangUpJob;

        IEnumerator<Yieldable> HangUp()
        {
            // The list length is the number of runs so far. With Count 5, the loop ends once five
            // entries exist.
            while (mViewData.DetailList.DataList.Count < mViewData.Count)
            {
                if (mResService.GetResourceNum(mViewData.ResType) >= mViewData.CostResNum)
                {
                    // Reset before the countdown starts, so the wait below does not pass on the
                    // true value left by the previous run.
                    mViewData.CountDownFinish.Value = false;
                    var detailVD = mViewData.AddNextDetail();
                    // The new entry is already in the list, so the title gets the 1-based run
                    // number. The first run is formatted with 1.
                    detailVD.Title.Value = CommonExtensions.GetLan("CAMPAIGN_HANG_UP_DETAIL_TITLE").Formatx(mViewData.DetailList.DataList.Count);
                    mViewData.StartCountDown.Trigger(true);
                    yield return null;
                    yield return null;
                    yield return null;
                    mViewData.ScrollTo.Trigger(0);
                    yield return FF.Worker.Jobs.Wait(() => mViewData.CountDownFinish);
                    // Stock read before the server call. After a successful run, the code waits
                    // until the client sees this value change.
                    var nowRes = mResService.GetResourceNum(mViewData.ResType);
                    // Sends the level id and the form converted to its DTO. Yielding on the result
                    // resumes the job when the reply arrives.
                    var result = mCampaignRS.MopUp(mViewData.LevelItemID, FormUtils.FormInfoToDTO(mFormInfo));
                    yield return result;
                    if (result.Succeed)
                    {
                        var dto = result.Response.GetBody<BattleBreviaryDTO>();
                        detailVD.AwardList.Update(mItemService.CreateAwardList(dto.awards));
                        detailVD.ShowAward.Value = detailVD.AwardList.AwardList.DataList.IsNotBlank();
                        detailVD.ShowRepair.Value = dto.repairCost != null && dto.repairCost.demandResults.IsNotBlank();
                        if (detailVD.ShowRepair.Value)
                        {
                            // The description uses the expectValue of the first demand whose
                            // itemType is RESOURCES.
                            detailVD.RepairCostDesc.Value = CommonExtensions.GetLan("CAMPAIGN_HANG_UP_DETAIL_REPAIR_COST_DESC")
                                .Formatx(dto.repairCost.demandResults.Stream().Filter(demand => demand.itemType.ToEnum<SGItemType>().Equals(SGItemType.RESOURCES)).GetFirst().Value.expectValue);
                        }
                        // Keeps only soldiers with realLossNumber above zero, each paired with its
                        // item model and loss count.
                        detailVD.SoldierList.RefreshDataList(dto.resultList.Stream().Filter(soldier => soldier.realLossNumber > 0).Map(soldier => new ReportTroopSoldier(mItemService.GetItemModel<Core.Framework.Domain.ItemModel>(soldier.itemID), soldier.realLossNumber)).ToList(), (soldierVD, soldier) => soldierVD.Update(soldier));
                        detailVD.ShowLost.Value = detailVD.SoldierList.DataList.IsNotBlank();
                        // A Finished entry shows its detail panel, and DeleteUnfinishedDetail
                        // leaves it in place.
                        detailVD.Finished.Value = true;
                        // When the server returns next as false, the loop ends without the success
                        // prompt and without calling StopHangUp.
                        if (!dto.next)
                        {
                            yield break;
                        }
                        else
                        {
                            // Waits until the resource count differs from the value read before
                            // MopUp, so the next cost check sees the deducted stock.
                            yield return FF.Worker.Jobs.Wait(() => nowRes != mResService.GetResourceNum(mViewData.ResType));
                        }
                    }
                    else
                    {
                        //出现服务器错误，删除未完成的明细
                        DeleteUnfinishedDetail();
                        yield break;
                    }
                }
                else
                {
                    //资源需求不符合，提示玩家并且不再挂机
                    ViewFacade.OpenPrompt(CommonExtensions.GetLan("ERRORCODE_COST_DEMAND").Formatx(mResService.GetResource(mViewData.ResType).Name));
                    yield break;
                }
            }
            // Reached only after Count runs. It scrolls the list, shows the success prompt, then
            // calls StopHangUp to hide the countdown.
            yield return null;
            yield return null;
            yield return null;
            mViewData.ScrollTo.Trigger(0);
            ViewFacade.OpenPrompt(CommonExtensions.GetLan("CAMPAIGN_HANG_UP_SUCCESS_FINISH"));
            StopHangUp();
        }

        public void StartHangUp()
        {
            hangUpJob = HangUp().RunAsJob();
        }

        /// <summary>
        /// Called by both popup buttons and on deactivation. It hides the countdown, drops an
        /// unfinished last entry and cancels the loop job.
        /// </summary>
        public void StopHangUp()
        {
            mViewData.StopCountDown.Trigger(true);
            DeleteUnfinishedDetail();
            if (hangUpJob.IsNotNull())
            {
                hangUpJob.Cancel();
                hangUpJob = null;
            }
        }

        void StopHangUpJob()
        {
            if (hangUpJob.IsNotNull())
            {
                hangUpJob.Cancel();
                hangUpJob = null;
            }
        }

        //删除未完成的明细，当再次开始挂机时，最后一级会带着明细
        void DeleteUnfinishedDetail()
        {
            // HangUp adds entries one at a time, so the pending entry is the last one. It is
            // removed here only if it is not Finished.
            if(mViewData.DetailList.DataList.Stream().MatchAny(vd=>!vd.Finished.Value))                               
            {
                var lastDetailVD = mViewData.DetailList.DataList[mViewData.DetailList.DataList.Count - 1];
                if (!lastDetailVD.Finished.Value)
                {
                    mViewData.DetailList.DataList.Remove(lastDetailVD);
                }
            }            
        }

        void UpdateGold()
        {
            mViewData.GoldDesc.Value = CommonExtensions.GetLan("CAMPAIGN_HANG_UP_DIAMOND_DESC").Formatx(mResService.GetResourceNum(ResourcesType.GOLD).Format_resource());
        }

        public override void OnViewLoad(params object[] args)
        {
            base.OnViewLoad(args);
            // args must hold the level id (int), the run count (int) and a FormInfo, in that
            // order. A missing argument or a wrong type throws here.
            mViewData.LevelItemID.Value = (int)args[0];
            mViewData.Count.Value = (int)args[1];
            var level = mItemService.GetItemModel<CampaignLevelModel>(mViewData.LevelItemID);
            mViewData.Type.Value = mItemService.GetItemModel<CampaignChapterModel>(level.ChapterAlias).Type;
            mViewData.ResType.Value = GetCostResType(mViewData.Type.Value);
            mViewData.CostResNum.Value = level.CostResNum;
            mFormInfo = (FormInfo)args[2];
        }

        /// <summary>
        /// EQUIP chapters spend EQUIP_EXPEDITION_TIMES. Every other campaign type spends ENERGY.
        /// </summary>
        ResourcesType GetCostResType(CampaignType type)
        {
            if (type.Equals(CampaignType.EQUIP))
            {
                return ResourcesType.EQUIP_EXPEDITION_TIMES;
            }
            return ResourcesType.ENERGY;
        }

        public override void OnViewActivated()
        {
            base.OnViewActivated();
            UpdateGold();
            StartHangUp();
            mResEG.onResourcesChanged.AddHandler(UpdateGold);
        }

        public override void OnViewDeactivate()
        {
            base.OnViewDeactivate();
            StopHangUp();
            mResEG.onResourcesChanged.RemoveHandler(UpdateGold);
        }
    }
}
