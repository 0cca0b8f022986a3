/*
 * Holds one VIP gift entry: its id, name, buy-button text, two purchase flags, cost and award
 * list.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using FF.Event.Observable;
using Assets.Src.Core.Common;
namespace Assets.Src.SG.M.MActivity.View.VIP
{
    class ActivityVIPGiftItemViewData : ViewData
    {
        public ObsVal<int> ItemID { get; private set; }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<string> BtnText { get; private set; }

        public ObsVal<bool> CanBuy { get; private set; }

        public ObsVal<bool> ShowCanBuy { get; private set; }

        public IconAndNumViewData Cost { get; private set; }

        public AwardGridListViewData AwardList { get; private set; }

        public ActivityVIPGiftItemViewData() { }

        protected override void Init()
        {
            ItemID = NewVal<int>(0);
            Name = NewVal<string>(string.Empty);
            // The button text defaults to the common localized buy label.
            BtnText = NewVal<string>(CommonExtensions.GetLan("COMMON_BUY_BTN_TEXT"));
            // The two flags start opposite, with CanBuy false and ShowCanBuy true, so each needs
            // its own update.
            CanBuy = NewVal<bool>(false);
            ShowCanBuy = NewVal<bool>(true);
            Cost = NewData<IconAndNumViewData>();
            AwardList = NewData<AwardGridListViewData>();
        }
    }
}
