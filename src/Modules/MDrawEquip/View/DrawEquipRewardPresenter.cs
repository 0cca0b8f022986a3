/*
 * Presenter for the reward panel. It takes the box type from its load argument, keeps the panel's
 * cost captions, nine-draw button and award list in step with DrawEquipService and
 * ResourcesService, and turns the panel's button clicks into draws. It listens for treasure-finish
 * and resource-change events only between activation and deactivation, and refreshes the whole
 * panel on either event.
 */
namespace Assets.Src.SG.M.MDrawEquip.View
{
using FF.IOC.Injection;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MTreasure;
using Assets.Src.SG.Server.Enum;
using FF.Worker;
using global::System.Collections.Generic;
using Assets.Src.SG.M.MResources;
using FF.Event;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.M.MDrawEquip;
using System;
using Assets.Src.SG.System;

internal class DrawEquipRewardPresenter : Presenter
{
    #region 注入对象

    [InjectAttribute(false)]
    private DrawEquipService mDrawEquipService;

    [InjectAttribute(false)]
    private TreasureService mTreasureService;

    [InjectAttribute(false)]
    private TreasureEventGroup mTreasureEG;

    [InjectAttribute(false)]
    private DrawEquipRewardViewData mViewData;

    [InjectAttribute(false)]
    private ResourcesService mResService;

    [InjectAttribute(false)]
    private ItemService mItemService;

    [InjectAttribute(false)]
    private ResourcesEventGroup mResEG;

    #endregion 注入对象

    #region 业务逻辑

    private Domain.DrawEquipBox GetBox()
    {
        return mDrawEquipService.GetBox((TreasureBoxType)mViewData.Type);
    }

    /// <summary>
    /// Uses the free open only when the box is not HIGH_EQUIP_TREASURE and free opens remain; in
    /// every other case it falls back to EQUIP_TREASURE_SYCEE_OPEN.
    /// </summary>
    public void DrawOne()
    {
        var type = OpenTreasureType.EQUIP_TREASURE_SYCEE_OPEN;
        if (mViewData.Type.Value != TreasureBoxType.HIGH_EQUIP_TREASURE
            && mResService.HasResourceNum(GetBox().Model.CostTimeResType))
        {
            type = OpenTreasureType.EQUIP_TREASURE_FREE_OPEN;
        }
        DrawEquip(type);
    }

    public void DrawNine()
    {
        DrawEquip(OpenTreasureType.EQUIP_TREASURE_MORE_OPEN);
    }

    private void DrawEquip(OpenTreasureType openType)
    {
        mDrawEquipService.DrawEquip((TreasureBoxType)mViewData.Type, openType);
    }

    public override void OnViewLoad(params object[] args)
    {
        base.OnViewLoad(args);
        // Expects args[0] to be a TreasureBoxType; a missing argument or one of a different type
        // throws at this cast.
        mViewData.Type.Value = (TreasureBoxType)args[0];
        UpdateVD();
    }

    public override void OnViewActivated()
    {
        base.OnViewActivated();
        mTreasureEG.OnTreasureFinish.AddHandler(OnTreasureFinish);
        mResEG.onResourcesChanged.AddHandler(OnResourceChanged);
    }

    private void OnTreasureFinish(Service service, TreasureBoxType type)
    {
        // A finished draw may belong to another box, so the panel switches to that type before
        // refreshing.
        mViewData.Type.Value = type;
        UpdateVD();
    }

    private void UpdateVD()
    {
        var box = GetBox();
        var res = mResService.GetResource(box.Model.BuyCostResType);
        // The currency price is written first and then replaced by the free-open count under the
        // same condition DrawOne uses, so the caption matches the open type a click would send.
        mViewData.OneCostText.Value = res.Name + box.Model.BuyCostResNum;
        if (mViewData.Type.Value != TreasureBoxType.HIGH_EQUIP_TREASURE
            && mResService.HasResourceNum(box.Model.CostTimeResType))
        {
            mViewData.OneCostText.Value = ((string)Local.Ins["DRAW_EQUIP_BOX_FREE_COUNT_DESC"])
                .Formatx(mResService.GetResourceNum(box.Model.CostTimeResType));
        }
        mViewData.NineCostText.Value = res.Name + box.Model.BuyMoreTimeCostResNum;
        mViewData.ShowNineBtn.Value = mViewData.Type.Value == TreasureBoxType.HIGH_EQUIP_TREASURE;
        // The award list is rebuilt from the service's latest results on every refresh, including
        // refreshes caused by resource changes.
        mViewData.AwardList.RefreshDataList(mDrawEquipService.AwardList, (awardVD, award) =>
        {
            awardVD.AwardGrid.Update(award);
        });
    }

    private void OnResourceChanged()
    {
        UpdateVD();
    }
    public override void OnViewDeactivate()
    {
        base.OnViewDeactivate();
        mTreasureEG.OnTreasureFinish.RemoveHandler(OnTreasureFinish);
        mResEG.onResourcesChanged.RemoveHandler(OnResourceChanged);
    }

    #endregion 业务逻辑
}
}
