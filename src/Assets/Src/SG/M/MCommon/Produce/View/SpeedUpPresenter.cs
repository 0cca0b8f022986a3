/*
 * Drives the speed-up view for one timed task. UpdateInfo stores the SpeedUpInfo and fills
 * SpeedUpViewData with the name, icon, countdown bar, minute cost and the shop goods that can
 * speed the task up. GoldSpeedUp pays directly; BuyAndUseGoods uses an owned goods or, after a
 * confirm box, buys one. While the view is active, timer ticks refresh the bar and cost and goods
 * changes rebuild everything; both handlers read mInfo, so UpdateInfo must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Produce.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MShop;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using UnityEngine;

namespace Assets.Src.SG.M.MCommon.Produce.View
{
    class SpeedUpPresenter : Presenter
    {
        [Inject(false)]
        private SpeedUpViewData mSUVD;

        [Inject(false)]
        private ShopService mShopService;

        [Inject(false)]
        private ItemService mItemService;

        [Inject(false)]
        private PackagesService mPackagesService;

        [Inject(false)]
        private PackagesEventGroup mPackagesEventGroup;

        [Inject(false)]
        private TimeTriggerEventGroup mTTEG;

        [Inject(false)]
        private CommonEventGroup mCEG;

        [Inject(false)]
        private FloatService mFS;

        /// <summary>
        /// Set by UpdateInfo; every action and handler reads it.
        /// </summary>
        private SpeedUpInfo mInfo;

        public SpeedUpPresenter()
        {
        }

        public void UpdateInfo(SpeedUpInfo info)
        {
            mInfo = info;
            ItemModel itemModel = mItemService.GetItemModel<ItemModel>(info.ItemID);
            // Soldiers show the bare name; other items add the level, e.g. name X at level 3 gives
            // "X Lv.3".
            if (itemModel.ItemType == Server.Enum.SGItemType.SOLDIER)
            {
                mSUVD.Name.Value = info.Name;
            } else
            {
                mSUVD.Name.Value = info.Name + " Lv." + info.Level;
            }
            
            mSUVD.IconName.Value = info.ItemID.ToString();
            // TotalSchedule is the bar value, clamped to 0..1 by ProgressBarViewData.Update.
            mSUVD.CDBar.Update(info.TimeTrigger.TotalSchedule, info.TimeTrigger.TotalRemain.FormatTimeSpan(false));
            IDictionary<int, ShopGoods> dic = mShopService.GetShopGoodsList(Server.Enum.ShopType.NORMAL).Stream().ToDic(goods=> { return goods.ItemID; } , (goods)=> { return goods; });
            // ShopGoodsItemIDs is comma separated, e.g. "101,102" gives the goods for 101 then
            // 102; a non-numeric part makes Convert.ToInt32 throw, and each ID must be a NORMAL
            // shop goods for the dictionary lookup.
            var goodsModelAliasIDs = info.ShopGoodsItemIDs.Split(',').Stream().Map(Convert.ToInt32).Map((int itemID)=> { return dic[itemID]; }).ToList();
            mSUVD.ShopGoodsList.RefreshDataList(goodsModelAliasIDs, (CommonShopGoodsItemViewData data, ShopGoods goods)=> {
                data.Goods.SetItemID(goods.GoodsModel.ItemID);
                data.Goods.SetBgNameByQuality(goods.GoodsModel.Quality);
                string rightDesc = string.Empty;
                // The tag is off unless ExtraDesc is non-blank; then it shows and is appended to
                // the name, e.g. name N and ExtraDesc E give "N[E]".
                data.Goods.HasRightDesc.Value = false;
                if (goods.GoodsModel.ExtraDesc.IsNotBlank())
                {
                    rightDesc = "[" + goods.GoodsModel.ExtraDesc + "]";
                    data.Goods.RightDesc.Value = rightDesc;
                    data.Goods.HasRightDesc.Value = true;
                }
                
                data.Name.Value = goods.GoodsModel.Name + rightDesc;
                data.Desc.Value = goods.GoodsModel.DetailDesc;
                data.Num.Value = CommonExtensions.GetLan("COMMON_SPEEDUPVIEW_NUMBER") + mPackagesService.GetGoodsNum(goods.GoodsModel.ItemID);
                bool hasGoods = mPackagesService.HasGoods(mItemService.AliasToItemID(goods.GoodsModelAlias));
                data.ShowOperationBtn1.Value = hasGoods;
                // The price is the expected value of the cost demand of a trial SHOP_BUY_GOODS
                // action.
                var ar = mItemService.TryToDoAction(LocalAction.SHOP_BUY_GOODS, goods);
                var dr = ar.GetDemandResult(Server.Enum.SGDemandType.COST_DEMAND_GE);
                data.Price.Value = dr.ExpectValue.ToString();
                data.ItemID.Value = goods.ItemID;
            });
            // Remaining time in whole minutes, rounded up, with TotalRemain in milliseconds: 90000
            // / 60000 = 1.5 gives "2".
            mSUVD.SpeedUpCost.Value = Mathf.Ceil(mInfo.TimeTrigger.TotalRemain / (60f * 1000)).ToString();
            
        }

        public void GoldSpeedUp()
        {
            mInfo.GoldSpeedUpAction((bool succeed) => {
                if (succeed) {
                    
                    
                }
            });
            // The view closes as soon as the request is sent, not from the callback.
            CloseView();       
        }

        public void BuyAndUseGoods(int itemID)
        {
            ShopGoods goods = mShopService.GetShopGoods(Server.Enum.ShopType.NORMAL, itemID);
            long goodsNum = mPackagesService.GetGoodsNum(goods.GoodsModel.ItemID);
            Server.DTO.CostStuffDTO costStuffDTO = new Server.DTO.CostStuffDTO();
            costStuffDTO.itemID = goods.ItemID;
            costStuffDTO.id = goods.ID;
            costStuffDTO.number = 1;
            // Owned goods are used with the second argument false; otherwise the confirm box shows
            // the price and confirming sends the same one-unit cost with true. The view closes and
            // a success float shows only when the callback reports success.
            if (goodsNum > 0)
            {
                mInfo.SpeedUpAction(costStuffDTO, false, (bool succeed) => {
                    if (succeed) {
                        CloseView();
                        mFS.Float(CommonExtensions.GetLan("COMMON_SPEEDUPVIEW_SPEEDUP_SUCC"));
                    }
                });
            } else
            {
                Action buySpeedUpGoodsAction = () => {
                    mInfo.SpeedUpAction(costStuffDTO, true, (bool succeed) => {
                        if (succeed) {
                            CloseView();
                            mFS.Float(CommonExtensions.GetLan("COMMON_SPEEDUPVIEW_SPEEDUP_SUCC"));
                        }
                    });
                };
                string desc = (string)Local.Ins["COMMON_SPEEDUPVIEW_BUY_GOODS_INFO"];
                ViewFacade.OpenNormalConfirmBox(desc.Formatx(new object[] { goods.Price }), buySpeedUpGoodsAction);
            }
        }

        public override void OnViewActivated()
        {
            mTTEG.onStep.AddHandler(TimeTriggerdHandler);
            mTTEG.onCompleted.AddHandler(TimeTriggerdHandler);
            mPackagesEventGroup.onGoodsChanged.AddHandler(GoodsChangedHandler);
        }

        public override void OnViewDeactivate()
        {
            mTTEG.onStep.RemoveHandler(TimeTriggerdHandler);
            mTTEG.onCompleted.RemoveHandler(TimeTriggerdHandler);
            mPackagesEventGroup.onGoodsChanged.RemoveHandler(GoodsChangedHandler);
        }

        /// <summary>
        /// Any goods change rebuilds the whole view from the stored info.
        /// </summary>
        private void GoodsChangedHandler() {
            UpdateInfo(mInfo);
        }
        private void TimeTriggerdHandler(TimeTrigger sender)
        {
            // Timer events arrive for every trigger; only this task's trigger refreshes the bar
            // and cost, not the goods list.
            if (sender == mInfo.TimeTrigger)
            {
                mSUVD.CDBar.Update(mInfo.TimeTrigger.TotalSchedule, mInfo.TimeTrigger.TotalRemain.FormatTimeSpan(false));
                mSUVD.SpeedUpCost.Value = Mathf.Ceil(mInfo.TimeTrigger.TotalRemain / (60f * 1000)).ToString();
            }
        }
    }
}
