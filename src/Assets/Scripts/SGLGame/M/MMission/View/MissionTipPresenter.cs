/*
 * Feeds the mission tip popup. On load it fills the tip view data from the Mission passed as
 * args[0] and that mission's awards, and it answers award clicks by opening item details.
 */
using FF.IOC.Injection;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MBarracks.Domain;
using Assets.Src.SG.M.MCommon.Tips;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;


namespace Assets.Src.SG.M.MMission.View
{
    internal class MissionTipPresenter : Presenter
    {
        [Inject(false)]
        private MissionTipViewData mMissionTipViewData;
        [Inject(false)]
        private ItemService mItemService;
        [Inject(false)]
        private TipsService mTipsService;

        public override void OnViewLoaded(object[] args)
        {
            Mission mission = (Mission)args[0];
            mMissionTipViewData.UpdateMissionTip(mission, mission.AwardList);
        }

        public void OpenCommonTipsView(MissionAwardItemViewData vd)
        {
            ItemModel itemModel = mItemService.GetItemModel<ItemModel>((int)vd.ItemGridVD.ItemID);
            // Soldier items open the barracks soldier info view and return; every other item model
            // opens the common tips view with the award's number.
            if (itemModel is SoldierModel)
            {
                ViewFacade.OpenBarracksSoldierInfo(itemModel.ItemID);
                return;
            }
            ViewFacade.OpenCommonTips(itemModel.ItemID, vd.Number);
        }
    }
}
