/*
 * Drives the warehouse reserve panel by filling WRViewData from WRService and reacting to events
 * while the view is active. Activation and gain changes refresh capacities first and then rebuild
 * the rows. Resource changes only rebuild the rows. Each row is filled by
 * WRItemViewData.UpdateData plus its gain state from GainService. The public Open methods are
 * called from WRView's click handlers.
 */
using Assets.Src.SG.M.MShop.Domain;
using FF.Worker;
using System.Collections.Generic;
using System.Collections;
using Assets.Src.SG.M.MShop;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using FF.Event;
using FF.IOC.Injection;
using Assets.Src.SG.M.MResources;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MGain;
using Assets.Src.SG.M.MGain.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.M.MCommon.Grid;

namespace Assets.Src.SG.M.MWarehouseReserve.View
{
    class WRPresenter : Presenter
    {
        [Inject(false)] private WRService mWRS;
        [Inject(false)] private WRViewData mViewData;
        [Inject(false)] private ShopService mShopService;
        [Inject(false)] private ResourcesEventGroup mREG;
        [Inject(false)] private PlayerService mPlayerService;
        [Inject(false)] private GainService mGainService;
        [Inject(false)] private GainEventGroup mGEG;
        [Inject(false)] private ItemService mItemService;
        [Inject(false)] private ResourcesService mResourcesService;

        /// <summary>
        /// The data job starts before the handlers are added. OnViewDeactivate removes the same two
        /// handlers, so a hidden view stops receiving updates.
        /// </summary>
        public override void OnViewActivated()
        {
            UpdateData().RunAsJob();
            mREG.onResourcesChanged.AddHandler(OnResourcesChangedHandler);
            mGEG.onGainChanged.AddHandler(OnGainChanged);
        }

        public override void OnViewDeactivate()
        {
            mREG.onResourcesChanged.RemoveHandler(OnResourcesChangedHandler);
            mGEG.onGainChanged.RemoveHandler(OnGainChanged);
        }

        private void OnGainChanged()
        {
            UpdateData().RunAsJob();
        }

        private void OnResourcesChangedHandler()
        {
            UpdateRes();
        }

        /// <summary>
        /// The coroutine waits for RefreshResCapacity's job to finish, so UpdateRes reads the
        /// refreshed capacities.
        /// </summary>
        IEnumerator<Yieldable> UpdateData()
        {
            yield return mWRS.RefreshResCapacity().RunAsJob();
            UpdateRes();
        }

        void UpdateRes()
        {
            IList<Resource> resList = mWRS.GetWarehouseResList();
            int ProtectNum = mPlayerService.Player.GetFinalCapacity(CapacityType.RES_PROTECT_NUM);
            // The panel description shows the player's final protected capacity, formatted as a
            // resource amount.
            mViewData.Desc.Value = "WAREHOUSE_RESERVE_DESC".GetLan().Formatx(ProtectNum.Format_resource());
            // RefreshDataList pairs list entries with the resources and calls UpdateResourceItem
            // for each pair.
            mViewData.ResourcesItemList.RefreshDataList<Resource>(resList, UpdateResourceItem);
        }

        void UpdateResourceItem(WRItemViewData vd, Resource res)
        {
            vd.UpdateData(res);
            var gainType = res.Model.GainType;
            vd.IsGaining.Value = mGainService.IsGaining(gainType);
            // GainDesc is cleared first so that a row which stopped gaining loses its old text.
            vd.GainDesc.Value = string.Empty;

            if ((bool)vd.IsGaining)
            {
                // This takes the first gain of the type. It relies on IsGaining being true only
                // when that list has at least one entry.
                var curGain = mGainService.GetGainListByType(gainType)[0];
                // The text is built as gain name, a colon, the detail text, then the formatted
                // total time; this is the string the tip popup later shows.
                vd.GainDesc.Value = curGain.Name + ":" + curGain.DetailDesc + mGainService.GetTotalTime(gainType).FormatTimeSpan();
            }
        }

        public void OpenWRGoodsUse(Resource res)
        {
            var ids = res.Model.BuyUseShopGoods;

            // Each ID in BuyUseShopGoods is resolved to a ShopGoodsModel, then to the shop goods
            // for that model's shop type and item ID.
            var gds = ids.Stream().Map(i=>mItemService.GetItemModel<ShopGoodsModel>(i))
                .Map(i => mShopService.GetShopGoods(i.ShopType, i.ItemID))
                .ToList();
            ViewFacade.OpenCommonMoreGoodsUsed(gds);
        }

        public void OpenWRTip(WRItemViewData vd)
        {
            ViewFacade.OpenWRTip((Resource)vd.Resource, (string)vd.GainDesc);
        }

        public void OpenCommonTipsView(ItemGridViewData vd)
        {
            // The tip receives the item ID and the player's current count of that resource.
            ViewFacade.OpenCommonTips((int)vd.ItemID, mResourcesService.GetResourceNum((int)vd.ItemID));
        }
    }

}
