/*
 * Fills the injected GeneralChipViewData for one general's chip popup: icon, name, nation, a
 * progress bar of owned against required chips, and the count and grid of the multi-general chip
 * goods. UpdateInfo picks the cost to show. In upgrade mode it tries a star upgrade on the owned
 * general; otherwise it tries a normal recruit on the item model. It then reads the COST_DEMAND_GE
 * demand from the result. The arguments are kept so the goods-changed handler can redraw with
 * them, and that handler is subscribed only while the view is active. Transfer composes the chip
 * item found by the latest UpdateInfo.
 */
using System.Collections.Generic;

using FF.IOC;
using FF.IOC.Injection;
using Assets.Src.SG;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MGeneral.Domain;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;


namespace Assets.Src.SG.M.MGeneral.View
{
    class GeneralChipPresenter : Presenter
    {
        [Inject(false)]
        GeneralChipViewData mGCVD;
        [Inject(false)]
        GeneralService mGS;
        [Inject(false)]
        ItemService mIS;
        [Inject(false)]
        PackagesService mPS;
        [Inject(false)]
        PackagesEventGroup mPEG;


        /// <summary>
        /// itemID and upgradeStar hold the last UpdateInfo arguments so that GoodsChangeHandler can
        /// repeat the call unchanged.
        /// </summary>
        int itemID;
        bool upgradeStar;
        /// <summary>
        /// Chip item of the last COST_DEMAND_GE demand; Transfer composes this item, so it stays 0
        /// until UpdateInfo has run once.
        /// </summary>
        int chipItemID;


        public void UpdateInfo(int itemID, bool upgradeStar)
        {
            this.itemID = itemID;
            this.upgradeStar = upgradeStar;

            GeneralModel itemModel = mIS.GetItemModel<GeneralModel>(itemID);
            mGCVD.IconName.Value = "general_" + itemModel.ItemID;
            // Shows level 1 by default; the upgrade branch overwrites it with the owned general's
            // real level.
            mGCVD.Name.Value = itemModel.Name + "Lv.1";
            mGCVD.NationName.Value = itemModel.Nation.GetName().ToLower();
            ActionResult actionResult;
            if (upgradeStar)
            {
                General general = mGS.GetGeneral(itemID);
                mGCVD.Name.Value = itemModel.Name + "Lv." + general.Level;
                // The general's current star is passed to the upgrade action as an extra parameter
                // named "star".
                Dictionary<string, object> extenalParams = new Dictionary<string, object>
                {
                    { "star", general.Star }
                };
                actionResult = mIS.TryToDoAction(LocalAction.GENERAL_UPGRADDE_STAR_GOODS, general, extenalParams); 
            }
            else
            {
                actionResult = mIS.TryToDoAction(LocalAction.GENERAL_RECRUIT_NORMAL, itemModel, null);
            }
            // Both branches read the same demand type, so the grid and bar show whichever action's
            // chip cost was computed.
            DemandResult demandResult = actionResult.GetDemandResult(SGDemandType.COST_DEMAND_GE);
            chipItemID = demandResult.Model.ItemID;
            mGCVD.HuntGrid.HasRightDesc.Value = false;
            mGCVD.HuntGrid.SetItemID(demandResult.Model.ItemID);
            mGCVD.HuntGrid.SetBgNameByQuality(((GoodsModel)demandResult.Model).Quality);
            // Fill is current divided by expected as floats; for example, 30 of 50 chips gives 0.6
            // with the label "30/50".
            mGCVD.NumBar.Update(((float)demandResult.CurrValue / (float)demandResult.ExpectValue), demandResult.CurrValue + "/" + demandResult.ExpectValue);

            // Only the first MULT_GENERAL_SOUL goods entry is counted; with none in the package
            // the shown count stays 0.
            long mulChipNum = 0;
            if (mPS.GetGoodsList(GoodsType.MULT_GENERAL_SOUL).Count > 0)
            {
                mulChipNum = mPS.GetGoodsList(GoodsType.MULT_GENERAL_SOUL)[0].Number;
            }
            mGCVD.MutiChipNum.Value = "GENERAL_GENERALCHIPVIEW_TRANSFER".GetLan() + mulChipNum;
            // The transfer grid takes its icon and quality background from the goods model
            // returned for the same multi-chip goods type.
            GoodsModel multGoodsModel = mPS.GetFirstGoodsModels(GoodsType.MULT_GENERAL_SOUL);
            mGCVD.TransferGrid.HasRightDesc.Value = false;
            mGCVD.TransferGrid.SetItemID(multGoodsModel.ItemID);
            mGCVD.TransferGrid.SetBgNameByQuality(multGoodsModel.Quality);
            // The hunt button's visibility follows whether the model can be gained from a box.
            mGCVD.ShowGeneralBox.Value = itemModel.CanGainByBox;
        }

        public void HuntGeneral()
        {
            ViewFacade.OpenGeneralBox();
        }

        /// <summary>
        /// Composes num of the chip item from the last demand read; the view calls this with 1 or
        /// 10.
        /// </summary>
        public void Transfer(int num)
        {
            mPS.ComposeGoods(chipItemID, num);
        }

        /// <summary>
        /// Subscribing on activation and unsubscribing on deactivation keeps the popup refreshing
        /// on goods changes only while it is shown.
        /// </summary>
        public override void OnViewActivated()
        {
            mPEG.onGoodsChanged.AddHandler(GoodsChangeHandler);
        }

        public override void OnViewDeactivate()
        {
            mPEG.onGoodsChanged.RemoveHandler(GoodsChangeHandler);
        }

        private void GoodsChangeHandler()
        {
            UpdateInfo(itemID, upgradeStar);
        }
    }
}
