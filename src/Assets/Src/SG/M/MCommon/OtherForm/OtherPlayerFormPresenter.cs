/*
 * Prepares and handles the view of another player's troop formation. On load it copies each
 * formation point's default position into the view data, then reads the player, the troop
 * thumbnail and the escort-help flag from the arguments. Confirming requests an escort for that
 * player when the flag is set, then closes the view.
 */
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MEscort;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using FF.Common.Stream;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MCommon.OtherForm
{
    class OtherPlayerFormPresenter : Presenter
    {
        [Inject]
        private OtherPlayerFormViewData mViewData;

        [Inject]
        private EscortService mEscortService;

        [Inject]
        private ItemService mItemService;

        public override void OnViewLoad(object[] args)
        {
            base.OnViewLoad(args);

            mItemService.GetItemModels<FormPointModel>(SGItemType.FORM_POINT).Stream().ForEach((FormPointModel i) =>
            {
                mViewData.TroopDetailVD.FormVD.GetPoint(i.Index).PointPos.Value = i.DefPos;
            });

            // args must hold a long, an OtherTroopThumb and a bool in that order, or the casts
            // throw.
            mViewData.PlayerID.Value = (long)args[0];
            mViewData.Update((OtherTroopThumb)args[1]);
            mViewData.IsEscortHelp.Value = (bool)args[2];
            if (mViewData.IsEscortHelp)
            {
                // Without the escort flag the button keeps the default confirm caption set in
                // Init.
                mViewData.BtnText.Value = CommonExtensions.GetLan("ESCORT_SELECT_HELP_BTN");
            }
        }

        public void OnBtn()
        {
            if (mViewData.IsEscortHelp)
            {
                mEscortService.EscortCar(mViewData.PlayerID, null);
            }
            CloseView();
        }
    }
}
