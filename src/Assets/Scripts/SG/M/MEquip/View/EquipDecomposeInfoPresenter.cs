/*
 * Builds a preview of everything a decompose would award and carries it out when confirmed.
 * UpdateInfo keeps the item list and the mode flag, asks ItemService for each item's awards, and
 * merges them into AwardList. Decompose later reads the same stored list and flag, so UpdateInfo
 * must run first.
 */
using System.Collections.Generic;
using System.Linq;
using FF.Event;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MEquip.Domain;
using Assets.Src.SG.System.Domain;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.Core.Framework.Domain;
using UnityEngine;
using FF.IOC.Injection;
using FF.Common.Stream;


namespace Assets.Src.SG.M.MEquip.View {
    class EquipDecomposeInfoPresenter : Presenter {

        [Inject(false)]
        private EquipDecomposeInfoViewData viewData;

        [Inject(false)]
        private EquipService es;

        [Inject(false)]
        private PackagesService ps;

        [Inject(false)]
        private ItemService mIS;

        private List<Item> decomposeItemList;
        /// <summary>
        /// True means every item is an Equip and false means every item is a Goods. The casts in
        /// UpdateInfo and Decompose throw if the list mixes in the other kind.
        /// </summary>
        private bool decomposeEquip;

        public void UpdateInfo(List<Item> itemList, bool decomposeEquip) {
            decomposeItemList = itemList;
            this.decomposeEquip = decomposeEquip;
            //collect all the awards.
            IList<Award> awards = decomposeItemList.Stream().Map(
                delegate(Item item) {
                    ActionResult actResult = null;
                    if (decomposeEquip) {
                        Dictionary<string, object> localArgs = new Dictionary<string,object>();
                        Equip equip = (Equip)item;
                        // The equip's star and strengthen levels are passed to the action, so two
                        // equips of the same kind can award different amounts.
                        localArgs["star"] = equip.StarLevel;
                        localArgs["strenLevel"] = equip.StrenLevel;
                        actResult = mIS.TryToDoAction(LocalAction.EQUIP_DECOMPOSE_NORMAL, item, localArgs);
                        return actResult.Awards;
                    } else {
                        // Goods awards are computed per single item and then multiplied by the
                        // stack size. For example, an award of 3 on a stack of 4 becomes 12.
                        actResult = mIS.TryToDoAction(LocalAction.GOODS_DECOMPOSE_NORMAL, item, null);
                        Goods goods = (Goods)item;
                        return actResult.Awards.Stream().Map(
                            delegate(Award award) {
                                return award.MulNumber(goods.Number);
                            }
                        ).ToList();
                    }
                }
            ).FlatMap(e => e.Stream()).GroupBy(
                delegate(Award award) {
                    return award.ItemID;
                }
            ).Values.Stream().Map(
                delegate(IList<Award> list) {
                    return list.Stream().Reduce(
                        delegate(Award a, Award b) {
                            return a.Add(b);
                        }
                    ).Value;
                }
            ).Filter(
                delegate(Award award) {
                    // Merged awards with a Num of zero or less are left out of the preview.
                    return award.Num > 0;
                }
            ).ToList();
            // Each award fills one grid entry, showing its name, a "+" before the formatted amount
            // and a background chosen by quality.
            viewData.AwardList.RefreshDataList(awards, delegate(AwardGridViewData data, Award item) {
                data.ItemGrid.ShowEffect.Value = item.Model.IsShowGridEffect();
                data.Name.Value = item.Model.Name;
                data.Info.Value = "+" + item.Num.Format_resource();
                data.ItemGrid.HasRightDesc.Value = false;
                data.ItemGrid.SetItemID(item.ItemID);
                data.ItemGrid.SetBgNameByQuality((item.Model.GetQuality()));
            });
        }

        public void Decompose() {
            if (decomposeEquip) {
                // Sends the whole stored list to the matching service, cast to Equip or Goods
                // according to the mode chosen in UpdateInfo.
                es.DecomposeEquip(decomposeItemList.Stream().Map<Equip>(delegate(Item item) { return (Equip)item; }).ToList());
            } else {
                ps.DecomposeGoods(decomposeItemList.Stream().Map<Goods>(delegate(Item item) { return (Goods)item; }).ToList());
            }
        }
    }
}
