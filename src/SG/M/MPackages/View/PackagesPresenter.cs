/*
 * Drives the packages panel. The selected tab index picks a GoodsSpaceType, and the goods of that
 * space are rebuilt into the list view data. Clicks on a goods are routed to one of four actions:
 * a tips view, a confirm box, the quantity popup, or a direct use of one item. While the view is
 * active, the presenter listens to onGoodsChanged so the list refreshes after each server push.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using FF.IOC.Injection;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon.Tips;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using FF.Event;

namespace Assets.Src.SG.M.MPackages.View
{
    internal class PackagesPresenter : Presenter
    {
        [Inject]
        private PackagesViewData pvd;

        [Inject]
        private PackagesService ps;

        [Inject]
        private PackagesEventGroup peg;
        
        [Inject]
        private TipsService mTS;

        public void SelectTab(int index)
        {
            // Set before UpdateGoods, which reads the selected index back.
            pvd.Tabbar.SelectedIndex.Value = index;
            UpdateGoods();
        }

        public void CheckGoods(int itemID)
        {
            mTS.ShowTips(itemID, ps.GetGoodsNum(itemID));
        }

        public void UseGoods(int itemID)
        {
            // Throws if the item is not held. The clicked row comes from the current held list.
            Goods goods = ps.GetGoods(itemID);
            // Unusable goods are not sent to the server. onGoodsUsed is raised so other modules
            // can react.
            if (goods.Usable)
            {
                // Random migration always asks for confirmation first. Other goods open the
                // quantity popup only when more than one is held, and otherwise use a single item
                // directly.
                if (goods.GoodsType == GoodsType.RANDOM_MIGRATION)
                {
                    UseRandomMigration(goods);
                }
                else if (goods.Number > 1)
                {
                    ViewFacade.OpenGoodsUsed(goods);
                }
                else
                {
                    ps.UseGoods(goods.ItemID, 1);
                }
            }
            else
            {
                peg.onGoodsUsed.Trigger(this, goods);
            }
        }

        private void UseRandomMigration(Goods goods)
        {
            Action useItemAction = delegate
            {
                ps.UseGoods(goods.ItemID, 1);
            };
            // The confirm action uses exactly one item, and no cancel action is given.
            ViewFacade.OpenNormalConfirmBox(
                "PACKAGES_USE_RANDOM_MIGRATION_TIP".GetLan(),
                useItemAction,
                null,
                true,
                ConfirmBoxNotPromptType.EMPTY);
        }


        public override void OnViewActivated()
        {
            // Paired with the removal in OnViewDeactivate, so a hidden view does not rebuild its
            // list.
            peg.onGoodsChanged.AddHandler(OnGoodsChangedHandler);
        }

        public override void OnViewDeactivate()
        {
            peg.onGoodsChanged.RemoveHandler(OnGoodsChangedHandler);
        }

        public override void OnViewEnter(object[] args)
        {
            // args[0] must be the int tab index to open.
            SelectTab((int)args[0]);
        }

        private void OnGoodsChangedHandler()
        {
            UpdateGoods();
        }

        private void UpdateGoods()
        {
            // The tab index is cast straight to GoodsSpaceType, so the tab order must match the
            // enum values.
            List<Goods> goodsData = ps.GetGoodsList((GoodsSpaceType)pvd.Tabbar.SelectedIndex.Value);
            pvd.goodsItemList.RefreshDataList(
                goodsData,
                delegate (CommonGoodsItemViewData data, Goods goods)
                {
                    data.ItemID.Value = goods.ItemID;
                    data.OperationInfo.Value = "PACKAGES_PACKAGESVIEW_USE_BTN".GetLan();

                    string nameText = goods.Name;
                    if (goods.ExtraDesc.IsNotBlank())
                    {
                        nameText += "[" + goods.ExtraDesc + "]";
                    }
                    data.Name.Value = nameText.FormatColor(Qualitys.GetColor((Quality)goods.Quality)); 
                    data.Desc.Value = goods.DetailDesc;
                    // The number label shows the full held count.
                    data.Cost.Value = "PACKAGES_PACKAGESVIEW_NUMBER".GetLan() + goods.Number;
                    data.ShowOperationBtn.Value = goods.Showed;
                    string desc = string.Empty;
                    if (goods.ExtraDesc.IsNotBlank())
                    {
                        desc += goods.ExtraDesc;
                    }
                    // The right-hand icon text joins ExtraDesc and the count with "*". For
                    // example, "Lv3" and 5 give "Lv3*5". A count of 1 with no extra description
                    // gives an empty string, which hides the label.
                    if (goods.Number > 1)
                    {
                        if (desc != string.Empty)
                        {
                            desc += "*";
                        }
                        desc += goods.Number;
                    }
                    data.Goods.HasRightDesc.Value = desc.IsNotBlank();
                    data.Goods.RightDesc.Value = desc;
                    data.Goods.SetItemID(goods.ItemID);
                    data.Goods.SetBgNameByQuality((Quality)goods.Quality);
                    data.ShowIconAndNum.Value = false;
                });
        }

    }
}
