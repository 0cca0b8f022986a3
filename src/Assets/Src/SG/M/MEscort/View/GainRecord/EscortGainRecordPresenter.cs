/*
 * Shows the details of one escort gain, chosen by the item id passed as args[0] when the view
 * loads. Every lookup goes through GetGain, which fetches the gain from the agency by that id.
 * UpdateVD fills the title, the player records, whether the gain can be bought, the description,
 * the awards and the cost. While the view is active, step events from this gain's trigger refresh
 * the remaining time. BuyGain asks for confirmation, then buys the gain and closes the view.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;
using Assets.Src.SG.M.MCommon.ScrollView.Item;
using Assets.Src.SG.M.MEscort.Domain;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using FF.Event.Observable;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MEscort.View.GainRecord
{
    internal class EscortGainRecordPresenter : Presenter
    {
        [Inject]
        EscortGainRecordViewData mViewData;

        [Inject]
        TimeTriggerEventGroup mTimeTriggerEG;

        [Inject]
        EscortService mEscortService;

        [Inject]
        ItemService mItemService;

        [Inject]
        ResourcesService mResService;

        public EscortGainRecordPresenter() : base()
        {
        }

        public void BuyGain()
        {
            EscortGainModel gainModel = GetGain().Model;
            // The purchase and the closing of the view happen only in the confirm callback.
            ViewFacade.OpenResCostPopUp(gainModel.BuyCostResType, gainModel.BuyCostNum, gainModel.Name, () => 
            {
                mEscortService.BuyGain((int)mViewData.ItemID);
                CloseView();
            });
        }

        public override void OnViewLoad(object[] args)
        {
            base.OnViewLoad(args);
            // args[0] must be an int item id, which EscortPresenter.OpenGain passes. The id must
            // be set before UpdateVD and UpdateTime, because both of them read it through GetGain.
            mViewData.ItemID.Value = (int)args[0];
            UpdateVD();
            UpdateTime();
        }

        void UpdateVD()
        {
            EscortGain gain = GetGain();
            mViewData.Title.Value = gain.Model.Name;
            mViewData.PlayerList.RefreshDataList<BasicPlayer>(gain.RecordPlayerList, (playerVD, player) => 
            {
                playerVD.Update(player);
            });
            // Whether the gain can be bought depends on owning the BuyTimeResType resource, not
            // the cost resource shown below.
            mViewData.CanBuy.Value = mResService.HasResourceNum(gain.Model.BuyTimeResType);
            mViewData.DetailDesc.Value = gain.Model.DetailDesc;
            mViewData.AwardList.Update(mItemService.CreateAwardList(gain.Model.Awards));
            mViewData.Res.Update(gain.Model.BuyCostResType, gain.Model.BuyCostNum.ToString());
        }

        void UpdateTime()
        {
            mViewData.LeftTime.Value = CommonExtensions.GetLan("COMMON_REMAIN_TIME").Formatx(CommonExtensions.FormatTimeSpan(GetGain().Trigger.TotalRemain, false, "d", "h", "m", "s"));
        }

        EscortGain GetGain()
        {
            return mEscortService.EscortAgency.GetGain((int)mViewData.ItemID);
        }

        public override void OnViewActivated()
        {
            base.OnViewActivated();
            // The filter compares the trigger against the current gain's trigger, so only that
            // gain's ticks update the label. The handler is added on activation and removed on
            // deactivation.
            mTimeTriggerEG.onStep.AddHandler(OnStep).Filter(i => i == GetGain().Trigger);
        }

        void OnStep()
        {
            UpdateTime();
        }

        public override void OnViewDeactivate()
        {
            base.OnViewDeactivate();
            mTimeTriggerEG.onStep.RemoveHandler(OnStep);
        }
    }
}
