/*
 * Holds the observable state for one purchasable entry: description and price texts, a numeric
 * price, bought and maximum counts, a purchase flag and a nested list of award grid items. Every
 * property is created in Init through NewVal or NewData, so each stays null until Init runs. The
 * private setters keep these holders fixed, and callers change values through them.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MActivity.View.OSActivity
{
    class OSSpecialsItemVD : ViewData
    {
        protected override void Init()
        {
            Desc = NewVal<string>(string.Empty);
            OldPriceDesc = NewVal<string>(string.Empty);
            NewPriceDesc = NewVal<string>(string.Empty);
            NewPrice=NewVal<long>(0);
            BuyCountDesc = NewVal<string>(string.Empty);
            // Unlike the other texts, this label starts from the GetLan result for a fixed key
            // rather than empty.
            BuyBtnText = NewVal<string>(
                "OSACTIVITY_SPECIALS_BUY_BTN_TEXT".GetLan()
                );
            SpecialItemID=NewVal<int>(0);
            BuyTimes=NewVal<int>(0);
            MaxTimes=NewVal<int>(0);
            CanBuy = NewVal<bool>(false);
            AwardList = NewData<ListViewData<ItemGridViewData>>();
        }

        public ObsVal<string> Desc { get; private set; }

        public ObsVal<string> OldPriceDesc { get; private set; }

        public ObsVal<string> NewPriceDesc { get; private set; }

        public ObsVal<long> NewPrice { get; private set; }

        public ObsVal<string> BuyCountDesc { get; private set; }

        public ObsVal<string> BuyBtnText { get; private set; }

        public ObsVal<int> SpecialItemID { get; private set; }

        public ObsVal<int> BuyTimes { get; private set; }

        public ObsVal<int> MaxTimes { get; private set; }

        public ObsVal<bool> CanBuy { get; private set; }

        public ListViewData<ItemGridViewData> AwardList { get; private set; }

    }
}
