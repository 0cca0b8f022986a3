/*
 * Fills the tips view data for one item. It looks up the item model, colours the name by quality,
 * and takes the detail text only when the model is goods. It then sets up the icon grid with a
 * count label.
 */
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.System;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MCommon.Tips.View
{
    /// <summary>
    /// 物品提示框: 参数为 (int 物品ID, long 数量)
    /// </summary>
    class CommonTipsPresenter : Presenter
    {
        [Inject(false)]
        private CommonTipsViewData mViewData;

        [Inject(false)]
        private ItemService mItemService;

        public void UpdateTips(int itemID, long num)
        {
            var model = mItemService.GetItemModel<ItemModel>(itemID);
            var quality = model.GetQuality();
            mViewData.Name.Value = model.Name.FormatColor(Qualitys.GetColor(quality));
            var goods = model as GoodsModel;
            // Models that are not GoodsModel get an empty description, so a previous item's text
            // does not remain.
            mViewData.Desc.Value = goods.IsNotNull() ? goods.DetailDesc : string.Empty;

            var grid = mViewData.ItemGrid;
            grid.SetItemID(itemID);
            grid.SetBgNameByQuality(quality);
            grid.Star.Init(0, false);
            // The count label appears only for counts above one. For example, num 5 gives a
            // quality-coloured "5", and num 1 gives an empty label. The visibility flag below must
            // keep the same num > 1 test.
            grid.RightDesc.Value = num > 1 ? num.ToString().FormatColor(Qualitys.GetColor(quality)) : string.Empty;
            grid.HasRightDesc.Value = num > 1;
        }
    }
}
