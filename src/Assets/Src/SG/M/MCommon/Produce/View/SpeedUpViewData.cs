/*
 * Observable data for the speed-up view (title, icon name, task name, countdown bar, shop goods
 * list and gold cost), filled by SpeedUpPresenter and bound by SpeedUpPanel.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCommon.Produce.View {
    class SpeedUpViewData : ViewData {
        public SpeedUpViewData() {
            
        }

        /// <summary>
        /// Creates every member; only the title starts with a value, read from localized text, and
        /// the rest start empty.
        /// </summary>
        protected override void Init()
        {
            Title = NewVal((string)Local.Ins["COMMON_SPEEDUPVIEW_TITLE"]);
            IconName = NewVal(string.Empty);
            Name = NewVal(string.Empty);
            CDBar = NewData<ProgressBarViewData>();
            ShopGoodsList = NewData<ListViewData<CommonShopGoodsItemViewData>>();
            SpeedUpCost = NewVal(string.Empty);
        }

        public ObsVal<string> Title { get; private set; }

        public ObsVal<string> IconName { get; private set; }

        public ObsVal<string> Name { get; private set; }

        public ProgressBarViewData CDBar { get; private set; }

        public ListViewData<CommonShopGoodsItemViewData> ShopGoodsList { get; private set; }

        public ObsVal<string> SpeedUpCost { get; private set; }

    }
}
