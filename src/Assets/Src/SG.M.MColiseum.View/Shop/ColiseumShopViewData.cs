using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MColiseum.View.Shop
{
    /// <summary>
    /// Initial view data for the Coliseum shop: title, tab names, point text and an empty goods
    /// list.
    /// </summary>
    class ColiseumShopViewData : BasicTabbarPanelViewData
    {
        override protected void Init()
        {
            // base.Init runs first, before Title and Tabbar are used here.
            base.Init();
            Title.Value = "COLISEUM_SHOP_VIEW_TITLE".GetLan();
            "COLISEUM_SHOP_VIEW_TAB_NAME_LIST".GetLan().SplitByChar().Stream().ForEach((string tab) =>
            {
                Tabbar.AddTab(tab);
            });

            // PointText starts as an empty string and GoodsList starts with no entries until
            // filled elsewhere.
            PointText = NewVal<string>(string.Empty);
            GoodsList = NewData<ListViewData<CommonGoodsItemViewData>>();
        }
        public ObsVal<string> PointText { get; private set; }
        public ListViewData<CommonGoodsItemViewData> GoodsList { get; private set; }
    }
}
