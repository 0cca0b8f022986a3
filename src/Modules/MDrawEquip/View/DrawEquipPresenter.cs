/*
 * Drives the main draw-equipment screen: it picks the selected treasure box, keeps cost texts,
 * free counts and button visibility current, and passes draw requests to DrawEquipService. On
 * activation it starts a job that refreshes the selected box and the whole box list every second,
 * and it subscribes to treasure-finish and resource-change events. Deactivation cancels that job
 * and removes both handlers, so the two calls must come in pairs. When a draw finishes, ShowReward
 * plays a timed effect before it fills the reward list.
 */
using System;
using Assets.Src.SG.Server.Enum;
using FF.IOC.Injection;
using System.Collections.Generic;
using FF.Worker;
using FF.Event;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MTreasure;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MDrawEquip;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MDrawEquip.View
{
internal class DrawEquipPresenter : Presenter
{
    [InjectAttribute(false)]
    private DrawEquipViewData mViewData;

    [InjectAttribute(false)]
    private TreasureEventGroup mEventGroup;

    [InjectAttribute(false)]
    private DrawEquipService mDrawEquipService;

    [InjectAttribute(false)]
    private TreasureService mTreasureService;

    [InjectAttribute(false)]
    private ResourcesService mResService;

    [InjectAttribute(false)]
    private ResourcesEventGroup mResEG;

    [InjectAttribute(false)]
    private ItemService mItemService;

    [InjectAttribute(false)]
    private ProductionService mProductionService;

    [InjectAttribute(false)]
    private PackagesService mPackagesService;


    #region 业务逻辑

    public override void OnViewEnter(params object[] args)
    {
        base.OnViewEnter(args);
        Init();

    }
    private void Init()
    {
        // Prefers the first box that still has free opens. For example, if only the second box has
        // a free count above zero, the second box is selected; if no box has free opens, the first
        // box in the stream is used.
        if (mDrawEquipService.BoxStream.MatchAny(box => mResService.GetResource(box.Model.CostTimeResType).HasNum()))
        {
            SelectBox(mDrawEquipService.BoxStream
                .Filter(box => mResService.GetResource(box.Model.CostTimeResType).HasNum())
                .GetFirst().Value.Model.BoxType);
        }
        else
        {
            SelectBox(mDrawEquipService.BoxStream.GetFirst().Value.Model.BoxType);
        }
    }
    public override void OnViewActivated()
    {
        base.OnViewActivated();
        cdJob = DoUpdateVD().RunAsJob();
        mEventGroup.OnTreasureFinish.AddHandler(OnTreasureFinish);
        mResEG.onResourcesChanged.AddHandler(OnResourceChanged);
    }
    private void OnTreasureFinish(Service service, TreasureBoxType type)
    {
        // Runs as a separate job so the event handler returns at once while the effect waits.
        ShowReward(type).RunAsJob();
    }

    private IEnumerator<Yieldable> ShowReward(TreasureBoxType type)
    {
        // Passes null before the effect and fills in the real awards only after the wait, so the
        // awards appear when the effect ends.
        UpdateAwardList(null);
        mViewData.RewardViewData.Show.Value = true;
        UpdateRewardVD(type);
        mViewData.ShowingEffect.Value = true;
        mViewData.ShowRewardEffect.Trigger(true);

        AudioService.Ins.PlayAudio(SGAudioType.EFFECT_UI_EVOLVE_217);

        yield return Jobs.WaitSecond((float)Local.Ins["DRAW_EQUIP_REWARD_EFFECT_TIME"]);

        // The view may have closed during the wait; stopping here keeps the job from writing into
        // disposed view data.
        if (mViewData.Disposed)
        {
            yield break;
        }

        mViewData.ShowRewardEffect.Trigger(false);
        mViewData.ShowingEffect.Value = false;

        UpdateAwardList(mDrawEquipService.AwardList);
    }
    private void OnResourceChanged()
    {
        // Recomputes the costs for the box the reward panel is showing, because free counts, items
        // or currency may have changed.
        UpdateRewardVD((TreasureBoxType)mViewData.RewardViewData.Type);
    }
    private void UpdateAwardList(IList<Award> awardList)
    {
        mViewData.RewardViewData.AwardList.RefreshDataList(awardList, (awardVD, award) =>
        {
            awardVD.AwardGrid.Update(award);
        });
    }
    /// <summary>
    /// The single-draw caption follows a priority: remaining free opens first, then an owned cost
    /// item, then the currency price. For example, with zero free opens and two cost items in the
    /// package, it shows the item name and CostGoodsNum. The nine-draw caption always shows the
    /// currency price, and its button appears only for HIGH_EQUIP_TREASURE.
    /// </summary>
    private void UpdateRewardVD(TreasureBoxType type)
    {
        mViewData.RewardViewData.Type.Value = type;
        var box = mDrawEquipService.GetBox(type);
        var res = mResService.GetResource(box.Model.BuyCostResType);
        var goodsId = mItemService.AliasToItemID(box.Model.CostGoodsAlias);
        if (mResService.HasResourceNum(box.Model.CostTimeResType))
        {
            mViewData.RewardViewData.OneCostText.Value = CommonExtensions.GetLan("DRAW_EQUIP_BOX_FREE_COUNT_DESC")
                .Formatx(mResService.GetResourceNum(box.Model.CostTimeResType));
        }
        else if (mPackagesService.GetGoodsNum(goodsId) > 0)
        {
            var goods = mPackagesService.GetGoods(goodsId);
            mViewData.RewardViewData.OneCostText.Value = CommonExtensions.GetLan("COMMON_COST_ITEM_TIP_STR").Formatx(goods.Name,box.Model.CostGoodsNum);
        }
        else
        {
            mViewData.RewardViewData.OneCostText.Value = res.Name + box.Model.BuyCostResNum;
        }
        mViewData.RewardViewData.NineCostText.Value = res.Name + box.Model.BuyMoreTimeCostResNum;
        mViewData.RewardViewData.ShowNineBtn.Value = type == TreasureBoxType.HIGH_EQUIP_TREASURE;
    }
    public override void OnViewDeactivate()
    {
        base.OnViewDeactivate();
        cdJob.Cancel();
        cdJob = null;
        mEventGroup.OnTreasureFinish.RemoveHandler(OnTreasureFinish);
        mResEG.onResourcesChanged.RemoveHandler(OnResourceChanged);
    }

    public void SelectPreBox()
    {
        // Steps backward and wraps around. From the first box (index 0) the index becomes -1 and
        // moves to the last box; a selected box missing from the list also gives a negative index
        // and lands on the last box.
        var boxList = mDrawEquipService.BoxStream.ToList();

        var index = boxList.IndexOf(GetSelectBox()) - 1;
        if (index < 0)
        {
            index = boxList.Count - 1;
        }

        SelectBox(boxList[index].Model.BoxType);
    }

    public void SelectNextBox()
    {
        var boxList = mDrawEquipService.BoxStream.ToList();
        // Steps forward and wraps with modulo. With three boxes, index 2 plus one is 3, and 3 % 3
        // selects box 0; a box missing from the list gives -1 + 1 = 0.
        var boxIndex = boxList.IndexOf(GetSelectBox()) + 1;

        var index = boxIndex % boxList.Count;
        SelectBox(boxList[index].Model.BoxType);
    }

    /// <summary>
    /// Stores the type before signalling and refreshing, because UpdateVD reads the selected box
    /// back through SelectBoxType.
    /// </summary>
    public void SelectBox(TreasureBoxType type)
    {
        mViewData.SelectBoxType.Value = type;
        mViewData.SelectSignal.Trigger(type);
        UpdateVD();
    }
    public void OpenEquip()
    {
        ViewFacade.OpenEquip(0);
    }

    public void DrawEquip(OpenTreasureType openType)
    {
        // Draw requests are dropped while the reward effect plays. Otherwise the box shown in the
        // reward panel takes precedence over the box selected on the main screen.
        if (!(bool)mViewData.ShowingEffect) 
        {
            if ((bool)mViewData.RewardViewData.Show)
            {
                mDrawEquipService.DrawEquip((TreasureBoxType)mViewData.RewardViewData.Type, openType);
            }
            else
            {
                mDrawEquipService.DrawEquip((TreasureBoxType)mViewData.SelectBoxType, openType);
            }
        }
    }

    #endregion 业务逻辑

    #region 界面控制

    /// <summary>
    /// Loops until cdJob is cancelled in OnViewDeactivate, refreshing every second so countdowns
    /// and free counts stay current.
    /// </summary>
    private IEnumerator<Yieldable> DoUpdateVD()
    {
        while (true)
        {
            UpdateVD();
            UpdateBoxList();
            yield return Jobs.WaitSecond(1f);
        }
    }
    /// <summary>
    /// Refreshes the main screen for the selected box: the currency balance, the single-draw cost
    /// (an owned cost item takes precedence over currency), the free-open count and which buttons
    /// are shown.
    /// </summary>
    private void UpdateVD()
    {
        var nowRes = mResService.GetResource(GetSelectBox().Model.BuyCostResType);
        mViewData.LeftResDesc.Value = ((string)Local.Ins["DRAW_EQUIP_LEFT_RES_DESC"])
            .Formatx(nowRes.Name, nowRes.Number);
        var goodsId = mItemService.AliasToItemID(GetSelectBox().Model.CostGoodsAlias);
        if (mPackagesService.GetGoodsNum(goodsId) > 0)
        {
            var goods = mPackagesService.GetGoods(goodsId);
            mViewData.OneTimeCost.Value = CommonExtensions.GetLan("COMMON_COST_ITEM_TIP_STR").Formatx(goods.Name, GetSelectBox().Model.CostGoodsNum);
        }
        else
        {
            mViewData.OneTimeCost.Value = nowRes.Name + GetSelectBox().Model.BuyCostResNum;
        }

        mViewData.ShowFreeBtn.Value = mResService.GetResource(GetSelectBox().Model.CostTimeResType).HasNum();
        mViewData.FreeNumStr.Value = mResService.GetResourceNum(GetSelectBox().Model.CostTimeResType).ToString();

        // The free and paid single-draw buttons are exclusive, so exactly one of them is shown.
        mViewData.ShowOneTimeBtn.Value = !mViewData.ShowFreeBtn;

        mViewData.ShowNineTimeBtn.Value = mViewData.SelectBoxType.Value == TreasureBoxType.HIGH_EQUIP_TREASURE;

        // NineTimeCost is written only for the high box; for other boxes it keeps its earlier
        // value while its button is hidden.
        if (mViewData.ShowNineTimeBtn)
        {
            mViewData.NineTimeCost.Value = nowRes.Name + GetSelectBox().Model.BuyMoreTimeCostResNum;
        }
    }
    /// <summary>
    /// For each box, FreeDesc shows in priority order the free-open count, an owned cost item, or
    /// the time until the next free open while its producer is running. If none of these applies,
    /// or the remaining time is zero or less, this pass leaves FreeDesc as it was.
    /// </summary>
    private void UpdateBoxList()
    {
        mDrawEquipService.BoxStream.ForEach(box =>
        {
            var boxVD = mViewData.GetBoxVD(box.Model.BoxType);
            boxVD.Update(box);
            boxVD.CostStr.Value = CommonExtensions.GetLan("COMMON_COST_TIP_STR").Formatx(
                mResService.GetResource(box.Model.BuyCostResType).Name, box.Model.BuyCostResNum);
            var res = mResService.GetResource(box.Model.CostTimeResType);
            var goodsId = mItemService.AliasToItemID(box.Model.CostGoodsAlias);
            /*免费的开启次数>0时，优先显示*/
            if (res.HasNum())
            {
                boxVD.FreeDesc.Value = CommonExtensions.GetLan("DRAW_EQUIP_BOX_FREE_COUNT_DESC").Formatx(res.Number);
            }
            /*是否消耗道具开启宝箱*/
            else if (mPackagesService.GetGoodsNum(goodsId) > 0)
            {
                var goods = mPackagesService.GetGoods(goodsId);
                boxVD.FreeDesc.Value = CommonExtensions.GetLan("COMMON_COST_ITEM_TIP_STR")
                    .Formatx(goods.Name, box.Model.CostGoodsNum);
            }
            else if (mProductionService.CheckInProduction(res.Model.ProducerID))
            {
                var time = mProductionService.GetProducer(res.Model.ProducerID).GetTaskInProduction().CurrRemain;
                if (time > 0L)
                {
                    boxVD.FreeDesc.Value = CommonExtensions.GetLan("DRAW_EQUIP_NEXT_FREE_TIME_PROMPT").Formatx(time.FormatTimeSpan(d: "d", h: "h", m: "m",s:"s"));
                }               
            }
        });
    }
    private Domain.DrawEquipBox GetSelectBox()
    {
        return mDrawEquipService.GetBox((TreasureBoxType)mViewData.SelectBoxType);
    }
    private Job cdJob;

    #endregion 界面控制
}
}
