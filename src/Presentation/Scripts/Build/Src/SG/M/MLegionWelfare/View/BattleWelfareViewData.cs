/*
 * Holds the list of common goods rows for a battle welfare view; Init creates the list empty.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;

namespace Assets.Src.SG.M.MLegionWelfare.View
{
    class BattleWelfareViewData : ViewData
    {
        public ListViewData<CommonGoodsItemViewData> goodsItemList { get; private set; }

        protected override void Init()
        {
            goodsItemList = NewData<ListViewData<CommonGoodsItemViewData>>();
        }
    }
}
