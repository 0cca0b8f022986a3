/*
 * Drives the treasure-hunt panel. It turns the selected hunt type, the player's stock of the cost
 * item and resource counts into the observable fields of the shared TreasureViewData. Button
 * presses become hunt requests on TreasureService, and any missing cost items are bought first
 * through ShopRemoteService. Results arrive through the OnTreasureFinish event: either one box is
 * revealed and the others dimmed, or, when the award list holds MaxHuntTime entries, a timed job
 * reveals every box in turn. Handlers are attached on activation and removed on deactivation. The
 * reveal job and stored awards are cleared on confirm, tab change and unload.
 */
using FF.Pool;
using FF.Event.Observable;
using FF.Event;
using FF.IOC.Injection;
using FF.IOC;
using FF.Unity;
using FF.Worker;
using SLua;
using Object = System.Object;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MTreasure.Domain;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MShop;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.ScrollView;

namespace Assets.Src.SG.M.MTreasure.View
{
    internal class TreasurePresenter : Presenter
    {
        [Inject]
        TreasureViewData mViewData;
        [Inject]
        TreasureService mTreasureService;
        [Inject]
        ResourcesService mResService;
        [Inject]
        ItemService mItemService;
        [Inject]
        PackagesService mPackageService;
        [Inject]
        ShopService mShopService;
        [Inject]
        ShopRemoteService mShopRS;
        [Inject]
        private TreasureEventGroup mEventGroup;
        [Inject]
        private PackagesEventGroup mPackageEG;

        /// <summary>
        /// Compiled lazily by GetCostNum from a Lua chunk stored in the localization config, then
        /// reused for every later cost lookup.
        /// </summary>
        private LuaFunction getCostNumFx;
        /// <summary>
        /// Running reveal sequence for a multi-hunt result; null when none runs, so
        /// StopShowNineAwardJob can be called at any time.
        /// </summary>
        private Job showNineAwardJob;
        
        public TreasurePresenter()
        {           
            
        }
        
        /// <summary>
        /// Order matters here: ShowAwardVD.Show is forced false before ShowBtnPanel is derived from
        /// it, so the button panel always ends visible. ShowFreeBtn is set before ShowBuyBtn, which
        /// is its inverse.
        /// </summary>
        private void UpdateData(TreasureBoxType type)
        {
            mViewData.Type.Value = type;
            if (type == TreasureBoxType.HIGH_HUNT_TREASURE)
            {
                mViewData.TotalDesc.Value = "TREASURE_VIEW_HIGH_HUNT_DESC".GetLan();
            }
            else
            {
                mViewData.TotalDesc.Value = "TREASURE_VIEW_NORMAL_HUNT_DESC".GetLan();
            }
            UpdateCostDesc();
            mViewData.ShowAwardVD.Show.Value = false;
            mViewData.ShowFreeBtn.Value = false;
            //普通寻宝判断
            if (type == TreasureBoxType.NORMAL_HUNT_TREASURE)
            {
                // The free button appears only for the normal hunt type and only while the
                // free-times resource is above zero; the high type always shows the buy button.
                mViewData.ShowFreeBtn.Value = this.mResService.GetResourceNum(ResourcesType.HUNT_TREASURE_FREE_TIMES) > 0L;
            }
            TreasureBoxModel model = mTreasureService.GetModel(mViewData.Type);
            int goodsNum = GetCostNum(SGItemType.GOODS);
            mViewData.ShowBuyBtn.Value = !mViewData.ShowFreeBtn;
            // Example: a hunt costs 1 item and the player holds 3, so 1 <= 3 and the button reads
            // as a single hunt. Holding 0 switches it to the buy text.
            mViewData.BuyBtnText.Value = goodsNum <= NowGoodsNum ? "TREASURE_VIEW_ONE_TIME_BTN_TEXT".GetLan() : "TREASURE_VIEW_BUY_BTN_TEXT".GetLan();
            mViewData.ShowBtnPanel.Value = !mViewData.ShowAwardVD.Show;
        }

        private void UpdateBoxList()
        {
            mViewData.BoxList.RefreshDataList(mTreasureService.BoxStream.ToList(), (vd, box) =>
            {
                vd.UpdateBox(box);
            });
        }

        /// <summary>
        /// Called on every tab change and whenever package goods change. It keeps the cost,
        /// holdings and nine-time totals in step with the current box type.
        /// </summary>
        private void UpdateCostDesc()
        {
            TreasureBoxModel model = mTreasureService.GetModel(mViewData.Type);
            int goodsNum = GetCostNum(SGItemType.GOODS);
            int resNum = GetCostNum(SGItemType.RESOURCES);
            GoodsModel goods = mItemService.GetItemModel<GoodsModel>(mItemService.GetItemModel<ShopGoodsModel>(model.CostGoodsAlias).GoodsModelAlias);
            long haveNum = NowGoodsNum;
            string costDescFormat = (string) Local.Ins["TREASURE_VIEW_COST_DESC"];
            mViewData.CostDesc.Value = costDescFormat.Formatx(goodsNum, resNum);
            Resource resource = mResService.GetResource(ResourcesType.SYCEE);
            mViewData.HaveDesc.Value = "TREASURE_VIEW_HAVE_COST_DESC".GetLan();
            mViewData.GoodsNumVD.Update(mItemService.AliasToItemID(mItemService.GetItemModel<ShopGoodsModel>(model.CostGoodsAlias).GoodsModelAlias).ToString(), haveNum.ToString().FormatGreen());
            mViewData.ResNumVD.Update(ResourcesType.SYCEE, resource.Number.ToString().FormatGreen());
            string goodsNumText = goodsNum.ToString().FormatGreen();
            // The held count is shown red only when it is below the per-hunt item cost, e.g. a
            // cost of 2 with 1 held.
            string haveNumText = goodsNum <= haveNum ? haveNum.ToString().FormatGreen() : haveNum.ToString().FormatRed();
            string drawCostDescFormat = (string) Local.Ins["TREASURE_VIEW_DARW_COST_DESC"];
            mViewData.DrawCostDesc.Value = drawCostDescFormat.Formatx(goodsNumText, haveNumText);
            mViewData.BuyCostDesc.Value = "TREASURE_VIEW_NINE_TIME_COST_DESC".GetLan().Formatx(goodsNum);
            // Example: a per-hunt cost of 1 with MaxHuntTime 9 shows a total of 9.
            mViewData.NineTimeCostDesc.Value = "TREASURE_VIEW_NINE_TIME_COST_DESC".GetLan().Formatx(goodsNum * mTreasureService.MaxHuntTime);
        }
        /// <summary>
        /// 获取寻宝的相关道具花费的description
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private int GetCostNum(SGItemType type)
        {
            // The Lua chunk is compiled only once per presenter. The current box type is passed on
            // each call, so the cached function serves both tabs.
            if (getCostNumFx.IsNull())
            {
                getCostNumFx = LuaService.Ins.DoString<LuaFunction>((string) Local.Ins["TREASURE_VIEW_GET_RES_COST"]);
            }
            // Passes the hunt type name and the item type name, either GOODS or RESOURCES, and
            // converts the Lua result to an int.
            return Convert.ToInt32(getCostNumFx.call(mViewData.Type.Value.GetName(), type.GetName()));
        }

        /// <summary>
        /// Tab 0 maps to the normal hunt and any other index to the high hunt. Awards from the
        /// previous tab are dismissed before the new type is applied.
        /// </summary>
        public void SelectTab(int index)
        {
            mViewData.SelectTab(index);
            OnConfirmAward();
            if (index == 0)
            {
                UpdateData(TreasureBoxType.NORMAL_HUNT_TREASURE);
            }
            else
            {
                UpdateData(TreasureBoxType.HIGH_HUNT_TREASURE);
            }
            ResetBoxList();
        }

        public void OnFreeBtn()
        {
            mViewData.ShowBtnPanel.Value = false;
        }

        public void OnNineTimeBtn()
        {
            // Missing items for MaxHuntTime hunts are bought first. The multi-hunt open runs only
            // after the purchase succeeds, or at once when nothing is missing.
            OnAutoBuy(NeedToAutoBuyNum(mTreasureService.MaxHuntTime), () =>
            {
                mViewData.ShowBtnPanel.Value = false;
                mTreasureService.OpenHuntTreasure(mViewData.Type, OpenTreasureType.HUNT_TREASURE_MORE_OPEN,
                (int)mViewData.Index);           
            });
        }

        public void OnOneTimeBtn()
        {       
            OnAutoBuy(NeedToAutoBuyNum(), () =>
            {
                mViewData.ShowBtnPanel.Value = false;
            });
        }

        /// <summary>
        /// 所需的道具缺少的数量
        /// </summary>
        /// <returns></returns>
        private int NeedToAutoBuyNum(int huntTime=1)
        {
            // Example: cost 1, huntTime 9, 4 held gives 5 to buy. Zero or a negative result means
            // the stock is enough.
            return GetCostNum(SGItemType.GOODS) * huntTime - NowGoodsNum;
        }

        /// <summary>
        /// 当前寻宝需要的道具还有的数量
        /// </summary>
        private int NowGoodsNum
        {
            get
            {
                TreasureBoxModel model = mTreasureService.GetModel(mViewData.Type);
                GoodsModel goods = mItemService.GetItemModel<GoodsModel>(mItemService.GetItemModel<ShopGoodsModel>(model.CostGoodsAlias).GoodsModelAlias);
                // Stock is read from the package by the alias of the goods that the box's shop
                // cost item points to.
                return Convert.ToInt32(mPackageService.GetGoodsNum(goods.Alias));
            }
        }

        /// <summary>
        /// 自动购买某个道具
        /// </summary>
        /// <param name="buyNum"></param>
        /// <returns></returns>
        private void OnAutoBuy(int buyNum,Action action)
        {
            // A zero or negative count skips purchasing and runs the follow-up action directly.
            // Otherwise the player must confirm the purchase first.
            if (buyNum > 0)
            {
                TreasureBoxModel model = mTreasureService.GetModel(mViewData.Type);
                // Price per item is BuyCostResNum divided by CostGoodsNum in integer arithmetic.
                // Example: 100 / 1 * 5 needed gives 500.
                int needResNum =  (model.BuyCostResNum / model.CostGoodsNum) * buyNum;
                ViewFacade.OpenNormalConfirmBox("TREASURE_VIEW_NOT_ENOUGH_GOODS_DESC".GetLan().Formatx(needResNum), ()=>
                {
                    this.DoAutoBuyGoods(mTreasureService.GetModel(mViewData.Type).CostGoodsAlias, buyNum, action).RunAsJob();
                });
            }
            else if (action.IsNotNull())
            {
                action();
            }
        }

        /// <summary>
        /// Run as a job. It waits for the server reply and invokes the follow-up only when the
        /// purchase succeeded.
        /// </summary>
        IEnumerator<Yieldable> DoAutoBuyGoods(string alias, int num, Action action)
        {
            ServerService.ServerResult result = mShopRS.AutoBuyGoods(mItemService.AliasToItemID(alias), num);
            yield return result;
            if (result.Succeed && action.IsNotNull())
            {
                action();
            }
        }
        public void OnTreasureBoxBtn(TreasureBoxViewData vd)
        {
            // Clicks are ignored while a single award is displayed or the nine-time confirm button
            // is up, until OnConfirmAward resets both.
            if (mViewData.ShowAwardVD.Show
                || mViewData.ShowNineTimeConfirmBtn)
            {
                return;
            }
            // The clicked index is stored before the request, so OnTreasureFinish can tell which
            // box was chosen.
            mViewData.Index.Value = (int)vd.Index;
            OpenTreasureType type = OpenTreasureType.HUNT_TREASURE_GOODS_OPEN;
            // A free open is used only on the normal tab while free times remain. Every other open
            // consumes goods.
            if (mViewData.Type.Value == TreasureBoxType.NORMAL_HUNT_TREASURE &&
                this.mResService.HasResourceNum(ResourcesType.HUNT_TREASURE_FREE_TIMES))
            {
                type = OpenTreasureType.HUNT_TREASURE_FREE_OPEN;
            }
            mTreasureService.OpenHuntTreasure(mViewData.Type, type, (int)mViewData.Index);           
        }

        /// <summary>
        /// Shared by both confirm buttons and by tab switching. It stops any reveal in progress,
        /// hides award overlays and restores the box grid.
        /// </summary>
        public void OnConfirmAward()
        {
            StopShowNineAwardJob();
            mViewData.ShowAwardVD.Show.Value = false;
            mViewData.ShowNineTimeConfirmBtn.Value = false;
            ResetBoxList();
        }

        private void ResetBoxList()
        {
            // Awards are cleared before the list is rebuilt, so the boxes no longer carry the last
            // result.
            mTreasureService.ClearAwards();
            UpdateData(mViewData.Type);
            UpdateBoxList();
            mViewData.BoxList.DataList.Stream().ForEach(box =>
            {
                box.Alpha.Value = 1;
                box.ShowAward.Value = false;
                SetBoxBgData(box);
            });
        }

        private void SetBoxBgData(TreasureBoxViewData box)
        {
            // A background shows only while the box's award is hidden, and which one depends on
            // the hunt type; both are hidden once the award is shown.
            box.ShowCommonBg.Value = !box.ShowAward.Value && mViewData.Type.Value == TreasureBoxType.NORMAL_HUNT_TREASURE;
            box.ShowHighBg.Value = !box.ShowAward.Value && mViewData.Type.Value == TreasureBoxType.HIGH_HUNT_TREASURE;
        }

        public override void OnViewLoad(object[] args)
        {
            base.OnViewLoad(args);
            // Hunting is re-enabled each time the view loads.
            mTreasureService.CanHunt = true;
        }

        public override void OnViewActivated()
        {
            base.OnViewActivated();
            // Paired with the removals in OnViewDeactivate, so events reach the presenter only
            // while the view is active.
            mEventGroup.OnTreasureFinish.AddHandler(OnTreasureFinish);
            mPackageEG.onGoodsChanged.AddHandler(OnGoodsChanged);
        }

        private void OnTreasureFinish()
        {
            UpdateData(mViewData.Type);
            mViewData.ShowBtnPanel.Value = false;
            UpdateBoxList();
            //是否是9次
            if (mTreasureService.GainAwardList.Count == mTreasureService.MaxHuntTime)
            {
                // Any earlier reveal is cancelled so two jobs never animate the same boxes.
                StopShowNineAwardJob();
                showNineAwardJob = ShowNineAward().RunAsJob();
            }
            else
            {
                mViewData.BoxList.DataList.Stream().ForEach(box =>
                {
                    // Every box but the chosen one is dimmed to half alpha.
                    box.Alpha.Value = box.Index.Value != mViewData.Index.Value ? 0.5f : 1;
                    box.ShowAward.Value = true;
                    SetBoxBgData(box);
                });
                // Only the first gained award is shown, anchored at the chosen box index.
                mViewData.ShowAwardVD.Update(mTreasureService.GainAwardList[0], (int)mViewData.Index);
                mViewData.ShowAwardVD.ShowAward();
            }
        }

        private IEnumerator<Yieldable> ShowNineAward()
        {
            // Boxes are revealed one at a time, waiting the configured gap after each tween. The
            // confirm button appears only after the last one.
            for (int i = 0; i < mTreasureService.BoxStream.Count(); i++)
            {
                var box = mViewData.BoxList.DataList[i];
                box.ShowAward.Value = true;
                SetBoxBgData(box);
                box.ShowAwardTween.Trigger();
                yield return Jobs.WaitSecond((float)Local.Ins["TREASURE_VIEW_SHOW_NINE_AWARD_GAP"]);
            }
            mViewData.ShowNineTimeConfirmBtn.Value = true;
        }

        /// <summary>
        /// Refreshes only the cost and holdings text, not the rest of the view state.
        /// </summary>
        private void OnGoodsChanged()
        {
            UpdateCostDesc();
        }

        public override void OnViewDeactivate()
        {
            base.OnViewDeactivate();
            mEventGroup.OnTreasureFinish.RemoveHandler(OnTreasureFinish);
            mPackageEG.onGoodsChanged.RemoveHandler(OnGoodsChanged);
        }

        public override void OnViewUnload()
        {
            base.OnViewUnload();
            // The reveal job is stopped and awards cleared, so nothing carries over to the next
            // load.
            StopShowNineAwardJob();
            mTreasureService.ClearAwards();
        }

        private void StopShowNineAwardJob()
        {
            if (showNineAwardJob.IsNotNull())
            {
                showNineAwardJob.Cancel();
                showNineAwardJob = null;
            }
        }
    }
}
