/*
 * View data for the goods-used popup: a localized title and the list whose entries the presenter
 * fills, one per shop goods. Init creates both and reads the title from MORE_GOODS_USED_TITLE
 * once, at that time.
 */
using Assets.Src.SG.System.Domain;
using FF.Event.Observable;
namespace Assets.Src.SG.M.MCommon.GoodsUsed.View
{
    using Assets.Src.Core.Common;
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MCommon.Grid;
    using Assets.Src.SG.M.MCommon.ScrollView;

    class MoreGoodsUsedViewData : ViewData
    {
        public ObsVal<string> TitleText { get; private set;}

        public ListViewData<CommonShopGoodsItemViewData> GoodsItemList
        {
            get;
            private set;
        }
        
        public MoreGoodsUsedViewData()
        {

        }

        protected override void Init()
        {
            TitleText = NewVal<string>((string)Local.Ins["MORE_GOODS_USED_TITLE"]);
            GoodsItemList = NewData<ListViewData<CommonShopGoodsItemViewData>>();
        }
    }
}
