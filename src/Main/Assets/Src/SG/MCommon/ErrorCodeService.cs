/*
 * Reacts to every failed server response by showing the player something. Start subscribes
 * OnResponse to the system event group's response event, and Stop removes it. A failure is first
 * checked against the producer-limit code. Otherwise a TryToDoFailDTO describing an unmet item
 * demand picks a dialog: gold top-up, goods exchange, shop purchase or general chip. Any case not
 * handled that way ends as floating text built from the item name or from a localized or raw error
 * code.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MGeneral;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.M.MShop;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.Server;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.IOC.Injection;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MCommon
{
    class ErrorCodeService : Base.BasicService
    {
        [Inject(false)]
        private SystemEventGroup mSEG;

        [Inject(false)]
        private ItemService mIS;

        [Inject(false)]
        private FloatService mFloatService;

        [Inject(false)]
        private ResourcesService mRS;

        [Inject(false)]
        private SGViewFacade ViewFacade;

        [Inject(false)]
        private ProductionService mProductionService;

        [Inject(false)]
        private GeneralService mGS;

        [Inject(false)]
        private ShopService mShopService;

        /// <summary>
        /// Successful responses are ignored. Each branch that opens a dialog returns early, so the
        /// float at the end shows only when no dialog was chosen.
        /// </summary>
        void OnResponse(ServerService ss, Response response)
        {
            if (!response.Succeed)
            {
                // The code to compare is read from the localized table and cast to int, so that
                // entry must hold an int value.
                if ((int)Assets.Src.Core.Common.Local.Ins["PRODUCER_MAX_NUM_ERROR_CODE"] == response.ResultCode)
                {
                    mProductionService.ShowMaxProducerTaskPrompt();
                }
                else
                {
                    var desc = string.Empty;
                    var dto = response.GetBody<TryToDoFailDTO>();

                    // When dto is null or its demandType is not 1, the text comes from the result
                    // code instead.
                    if (dto.IsNotNull() && dto.demandType == 1)
                    {
                        var m = mIS.GetItemModel<ItemModel>(dto.itemID);
                        // m is cast to ResourcesModel or GoodsModel only after ForItemID confirms
                        // the matching item type.
                        if (SGItemTypes.ForItemID(dto.itemID) == SGItemType.RESOURCES && ((ResourcesModel)m).Type == ResourcesType.SYCEE)
                        {
                            var has = mRS.GetResourceNum(ResourcesType.SYCEE);
                            var need = dto.expectValue;
                            Action f = () =>
                            {
                                ViewFacade.OpenPayPlan();
                            };
                            desc = (string)Local.Ins["COMMON_GOLD_NOT_ENOUGH"];
                            // The text receives need, has and the shortfall: need 500 with has 120
                            // gives 500, 120 and 380. Confirming opens the pay plan.
                            ViewFacade.OpenNormalConfirmBox(desc.Formatx(need, has, need - has), f);
                            return;
                        }
                        else
                        {
                            // If these actions find no matching shop goods, control continues to
                            // the checks below and, at worst, reaches the generic demand text.
                            if (dto.action == 1057001001 || dto.action == 1057002001)
                            {
                                // 是资源，会弹出兑换框
                                if (SGItemTypes.ForItemID(dto.itemID) == SGItemType.RESOURCES)
                                {
                                    var shops = ((ResourcesModel)m).BuyUseShopGoods;
                                    // Each of the resource's BuyUseShopGoods IDs is resolved to
                                    // its ShopGoodsModel and then to the live ShopGoods entry for
                                    // that shop type and item.
                                    var items = shops.Stream().Map(i => mIS.GetItemModel<ShopGoodsModel>(i)).
                                        Map(i => mShopService.GetShopGoods(i.ShopType, i.ItemID)).ToList();

                                    ViewFacade.OpenCommonMoreGoodsUsed(items);
                                    return;
                                }
                                else if (SGItemTypes.ForItemID(dto.itemID) == SGItemType.GOODS)
                                {
                                    // The first NORMAL-shop entry whose goods ID equals the
                                    // missing item is used; with none, no shop opens here.
                                    ShopGoods shopTargetGoods = mShopService.GetShopGoodsList(ShopType.NORMAL).Stream().Filter(item => item.GoodsModel.ItemID == dto.itemID).GetFirst().Value;
                                    if (shopTargetGoods.IsNotNull())
                                    {
                                        ViewFacade.OpenShopBuy(ShopType.NORMAL, shopTargetGoods);
                                        return;
                                    }
                                }
                            }

                            if (dto.action == 1089003001 && SGItemTypes.ForItemID(dto.itemID) == SGItemType.GOODS)
                            {
                                var goodsModel = (GoodsModel)m;
                                
                                if (goodsModel.GoodsType == GoodsType.GENERAL_SOUL)
                                {
                                    // A general-soul shortage opens the chip view of the currently
                                    // selected general; with no selection, control falls through
                                    // to the float text.
                                    if (mGS.SelectedGeneral.IsNotNull())
                                    {
                                        ViewFacade.OpenGeneralChip(mGS.SelectedGeneral.ItemID, true);
                                        return;
                                    }
                                }
                                else
                                {
                                    var goods = mShopService.GetShopGoodsList(ShopType.NORMAL).Stream().Filter(item => item.GoodsModel.ItemID == dto.itemID).GetFirst().Value;
                                    if (goods.IsNotNull())
                                    {
                                        ViewFacade.OpenShopBuy(ShopType.NORMAL, goods);
                                        return;
                                    }
                                }
                            }

                            desc = "ERRORCODE_COST_DEMAND".GetLan().Formatx(m.Name);
                        }
                    }
                    else if (Local.Ins.Values.Has("ERRORCODE_" + response.ResultCode))
                    {
                        // The key is built from the result code, so code 1002 reads
                        // ERRORCODE_1002; without that key the raw code is shown below.
                        desc = (string)Local.Ins["ERRORCODE_" + response.ResultCode];
                    }
                    else
                    {
                        desc = "ERRORCODE：" + response.ResultCode;
                    }


                    mFloatService.Float(desc);
                }
            }
        }

        /// <summary>
        /// Subscribing here pairs with the removal in Stop; yield break ends the coroutine
        /// immediately.
        /// </summary>
        protected override IEnumerator<FF.Worker.Yieldable> Start()
        {
            mSEG.onResponse.AddHandler(OnResponse);
            yield break;
        }

        protected override void Stop()
        {
            mSEG.onResponse.RemoveHandler(OnResponse);
        }
    }
}
