/*
 * Holds the observable state that the friend panel binds to and that the presenter writes. Init
 * sets the title, builds one tab per entry of a comma-separated localized list, sizes the content
 * pages to that tab count, and creates the search, label, count and list values plus the nested
 * mark view data.
 */
using FF.Event.Observable;
using FF.Worker;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MFriend.View.Mark;

namespace Assets.Src.SG.M.MFriend.View
{
    class FriendViewData : BasicTabbarPanelViewData
    {
        public ObsVal<string> SearchInput { get; private set; }
        public ObsVal<string> OneBtnGainText { get; private set; }
        public ObsVal<string> OneBtnSendText { get; private set; }
        public ObsVal<string> FriendNumText { get; private set; }
        public ObsVal<string> GiftNumText { get; private set; }
        public ListViewData<FriendInfoViewData> FriendList { get; private set; }
        public ListViewData<FriendGiftViewData> GiftList { get; private set; }

        public MarkViewData MarkVD { get; private set; }

        protected override void Init()
        {
            base.Init();

            Title.Value = CommonExtensions.GetLan("FRIEND_VIEW_TITLE");
            // Each comma-separated piece becomes a tab key. For example, a value of "A,B,C" gives
            // three tabs.
            CommonExtensions.SplitByChar(CommonExtensions.GetLan("FRIEND_VIEW_TAB_LIST"), ',')
                .Stream()
                .ForEach(key => Tabbar.AddTab(key, true));
            // Must come after the tabs are added, so that the page count matches the tab count.
            ContentVisible.SetPageCount(Tabbar.TabList.Count);
            SearchInput = NewVal(string.Empty);
            OneBtnGainText = NewVal(CommonExtensions.GetLan("FRIEND_VIEW_ONE_BTN_GAIN_GIFT_TEXT"));
            OneBtnSendText = NewVal(CommonExtensions.GetLan("FRIEND_VIEW_ONE_BTN_SEND_GIFT_TEXT"));
            // Stays empty until the presenter's list refresh fills it.
            FriendNumText = NewVal(string.Empty);
            GiftNumText = NewVal(string.Empty);
            FriendList = NewData<ListViewData<FriendInfoViewData>>();
            GiftList = NewData<ListViewData<FriendGiftViewData>>();
            MarkVD = NewData<MarkViewData>();
        }
    }
}
