/*
 * Fills the three-tab storage screen with spare equipment, equipment chips and upgrade materials,
 * and routes cell clicks to detail, tips or decompose views. Equipment and chip grids are padded
 * to 35 cells, and blank cells are marked by ShowIcon being false, which CheckItem uses to ignore
 * them. Events keep the grids current while the view is active: equip changes redraw equipment,
 * goods changes redraw materials and chips. The material list is built on first use and then kept
 * in a field for the life of the presenter.
 */
namespace Assets.Src.SG.M.MEquip.View
{
    using Assets.Src.Core.Common;
    using Assets.Src.Core.Framework;
    using Assets.Src.SG;
    using Assets.Src.SG.M.MCommon;
    using Assets.Src.SG.M.MCommon.Grid;
    using Assets.Src.SG.M.MCommon.Tips;
    using Assets.Src.SG.M.MEquip.Domain;
    using Assets.Src.SG.M.MPackages;
    using Assets.Src.SG.M.MPackages.Domain;
    using Assets.Src.SG.Server.Enum;
    using Assets.Src.SG.System;
    using FF.IOC.Injection;
    using global::System;
    using global::System.Collections.Generic;

    internal class EquipStoragePresenter : Presenter
    {
        [Inject(false)]
        private EquipStorageViewData viewData;
        [Inject(false)]
        private EquipService es;
        [Inject(false)]
        private PackagesService ps;
        [Inject(false)]
        private PackagesEventGroup mPEG;
        [Inject(false)]
        private EquipEventGroup mEEG;
        [Inject(false)]
        private TipsService mTS;
        /// <summary>
        /// Cache behind MaterialList; null until the first material refresh reads it.
        /// </summary>
        private List<GoodsModel> materailList;

        /// <summary>
        /// Tab bar selection and visible content are set together so the highlighted tab and the
        /// shown page stay the same.
        /// </summary>
        public void SelectTab(int index)
        {
            this.viewData.Tabbar.SelectedIndex.Value = index;
            this.viewData.ContentVisible.Select(index);
        }

        /// <summary>
        /// Shows the tips for itemID with the count currently owned.
        /// </summary>
        public void CheckMaterial(int itemID)
        {
            this.mTS.ShowTips(itemID, this.ps.GetGoodsNum(itemID));
        }

        /// <summary>
        /// Clicks on blank cells do nothing, not even the click sound.
        /// </summary>
        public void CheckItem(ItemGridViewData grid)
        {
            if (grid.ShowIcon.Value)
            {
                if (SGItemTypes.ForItemID(grid.ItemID.Value) == SGItemType.EQUIP)
                {
                    // Equipment cells are looked up by the instance ID stored in the cell, chips
                    // by item ID, because UpdateEquip fills ID and UpdateChip does not.
                    ViewFacade.OpenEquipCheckdInfo(this.es.GetEquip((long) grid.ID), true, false);
                }
                else
                {
                    ViewFacade.OpenChipCheckdInfo(this.ps.GetGoods((int) grid.ItemID));
                }
                AudioService.Ins.PlayAudio(SGAudioType.EFFECT_UI_CLICK_202);
            }
        }

        public void Decompose()
        {
            // Passes true only when the first tab is selected.
            ViewFacade.OpenEquipDecompose(this.viewData.Tabbar.SelectedIndex.Value == 0);
        }

        public void UpdateEquip()
        {
            IList<Equip> storageEquipList = this.es.StorageEquipList;
            IList<Equip> gridList;
            // Fewer than 35 items are padded with nulls to a full 35-cell grid; for example 12
            // items give 12 filled cells and 23 blank ones. At 35 or more the service list is used
            // as is.
            if (storageEquipList.Count < 35)
            {
                gridList = new List<Equip>();
                for (int i = 0; i < 35; i++)
                {
                    if (i < storageEquipList.Count)
                    {
                        gridList.Add(storageEquipList[i]);
                    }
                    else
                    {
                        gridList.Add(null);
                    }
                }
            }
            else
            {
                gridList = storageEquipList;
            }
            this.viewData.EquipItemList.RefreshDataList<Equip>(gridList, delegate (ItemGridViewData data, Equip item) {
                // Cells are reused, so stars and effect flags are reset before each branch sets
                // them.
                data.Star.Init(5, false);
                data.ShowEffect.Value = false;
                data.EffectValue.Value = 1;
                if (FFExtensions.IsNotNull(item))
                {
                    data.ShowEffect.Value = item.Model.IsShowGridEffect();
                    data.ShowIcon.Value = true;
                    data.SetItemID(item.ItemID);
                    data.SetBgNameByQuality(item.Quality);
                    data.HasRightDesc.Value = true;
                    data.RightDesc.Value = "Lv." + item.StrenLevel;
                    int starLevel = item.StarLevel;
                    // Same star mapping as on the equipment screen: star level 10 gives (9 / 5) +
                    // 2 = 3 and (9 % 5) + 1 = 5 stars.
                    Quality quality = (Quality) ((((starLevel - 1) / 5) + 2));
                    data.Star.SetStarIconName("star_" + quality.GetName().ToLower());
                    data.Star.SetStarCount((((starLevel - 1) % 5)) + 1);
                    data.ID.Value = item.ID;
                }
                else
                {
                    data.Star.SetStarCount(0);
                    data.HasRightDesc.Value = false;
                    data.ShowIcon.Value = false;
                    data.BgName.Value = "iconBg_blank";
                    // Blank cells clear both item ID and instance ID so no stale item stays
                    // attached to the cell.
                    data.ItemID.Value = 0;
                    data.ID.Value = 0L;
                }
            });
        }

        public void UpdateChip()
        {
            List<Goods> goodsList = this.ps.GetGoodsList(GoodsSpaceType.CHIP);
            long mutiChipNum = 0L;
            // The number of multi-purpose chips comes from the first entry of that goods type, or
            // stays 0 if there is none; gridList is then reused for the padded chip grid.
            IList<Goods> gridList = this.ps.GetGoodsList(GoodsType.MULT_EQUIP_CHIP);
            if (gridList.Count > 0)
            {
                mutiChipNum = gridList[0].Number;
            }
            if (goodsList.Count < 35)
            {
                gridList = new List<Goods>();
                for (int i = 0; i < 35; i++)
                {
                    if (i < goodsList.Count)
                    {
                        gridList.Add(goodsList[i]);
                    }
                    else
                    {
                        gridList.Add(null);
                    }
                }
            }
            else
            {
                gridList = goodsList;
            }
            this.viewData.ChipItemList.RefreshDataList<Goods>(gridList, delegate (ItemGridViewData data, Goods item) {
                if (FFExtensions.IsNotNull(item))
                {
                    data.SetItemID(item.ItemID);
                    data.SetBgNameByQuality(item.Quality);
                    data.ShowIcon.Value = true;
                    data.HasRightDesc.Value = true;
                    // Right text is ExtraDesc*Number, or just the number when ExtraDesc is blank.
                    string str = item.ExtraDesc + "*" + item.Number;
                    if (FFExtensions.IsBlank(item.ExtraDesc))
                    {
                        str = item.Number.ToString();
                    }
                    data.RightDesc.Value = str;
                    data.ShowRedPoint.Value = false;
                    if (item.GoodsType != GoodsType.MULT_EQUIP_CHIP)
                    {
                        // Multi-purpose chips count toward compose by integer division with the
                        // conversion ratio: 8 owned plus 25 multi chips at a ratio of 10 gives 8 +
                        // 2 = 10, which lights the red point when 10 are needed.
                        data.ShowRedPoint.Value = (item.Number + (mutiChipNum / item.Model.EquipChipConversion)) >= item.ComposeNeedNum;
                    }
                }
                else
                {
                    data.HasRightDesc.Value = false;
                    data.ShowIcon.Value = false;
                    data.ShowRedPoint.Value = false;
                    data.BgName.Value = "iconBg_blank";
                    data.ItemID.Value = 0;
                }
            });
        }

        public void UpdateMaterial()
        {
            // The model list is fixed once built, but counts are read again from the packages
            // service on every refresh.
            this.viewData.MaterialItemList.RefreshDataList<GoodsModel>(this.MaterialList, delegate (CommonGoodsItemViewData data, GoodsModel model) {
                data.OperationInfo.Value = CommonExtensions.GetLan("PACKAGES_PACKAGESVIEW_USE_BTN");
                string name = model.Name;
                if (model.ExtraDesc.IsNotBlank())
                {
                    name = name + "[" + model.ExtraDesc + "]";
                }
                data.Name.Value = CommonExtensions.FormatColor(name, model.Quality.GetColor());
                data.Desc.Value = model.DetailDesc;
                long num = this.ps.GetGoodsNum(model.ItemID);
                data.Cost.Value = ((string) Local.Ins["PACKAGES_PACKAGESVIEW_NUMBER"]) + num;
                data.ShowOperationBtn.Value = model.Showed;
                // name is reused here for the icon's right text: ExtraDesc plus *count when more
                // than one is owned, e.g. "A*3"; with no ExtraDesc and a count of 1 it stays empty
                // and the text is hidden.
                name = string.Empty;
                if (model.ExtraDesc.IsNotBlank())
                {
                    name = name + model.ExtraDesc;
                }
                if (num > 1L)
                {
                    if (name.IsNotBlank())
                    {
                        name = name + "*";
                    }
                    name = name + num;
                }
                data.Goods.HasRightDesc.Value = name.IsNotBlank();
                data.Goods.RightDesc.Value = name;
                data.Goods.SetItemID(model.ItemID);
                data.Goods.SetBgNameByQuality(model.Quality);
            });
        }

        public override void OnViewActivated()
        {
            // Only equipment is redrawn here; chips and materials are first filled by the view
            // when it loads the panel.
            this.mEEG.onEquipChanged.AddHandler(new FF.Event.Handler(this.EquipChangedHandler), 0, false);
            this.mPEG.onGoodsChanged.AddHandler(new FF.Event.Handler(this.GoodsChangedHandler), 0, false);
            this.UpdateEquip();
        }

        public override void OnViewDeactivate()
        {
            this.mEEG.onEquipChanged.RemoveHandler(new FF.Event.Handler(this.EquipChangedHandler));
            this.mPEG.onGoodsChanged.RemoveHandler(new FF.Event.Handler(this.GoodsChangedHandler));
        }

        // Event handler
        private void GoodsChangedHandler()
        {
            UpdateMaterial();
            UpdateChip();
        }
        private void EquipChangedHandler()
        {
            UpdateEquip();
        }

        /// <summary>
        /// Built on first read from three goods types, in this order: star-up items, star-up
        /// securers, then strengthen items.
        /// </summary>
        private List<GoodsModel> MaterialList
        {
            get
            {
                if (this.materailList.IsNull())
                {
                    this.materailList = new List<GoodsModel>();
                    this.materailList.AddRange(this.ps.GetGoodsModels(GoodsType.EQUIP_UP_STAR));
                    this.materailList.AddRange(this.ps.GetGoodsModels(GoodsType.EQUIP_UP_STAR_SECURER));
                    this.materailList.AddRange(this.ps.GetGoodsModels(GoodsType.EQUIP_STREN_INT));
                }
                return this.materailList;
            }
        }
    }
}
