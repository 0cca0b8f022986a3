/*
 * Holds the mark tab's filter state and its list of mark rows. It starts on the ALL filter, with
 * only the all-flag set.
 */
using FF.Event.Observable;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;

namespace Assets.Src.SG.M.MFriend.View.Mark
{
    class MarkViewData : ViewData
    {
        public ObsVal<MarkType> SelectFilterType { get; private set; }
        public ObsVal<bool> IsSelectAllFilterType { get; private set; }
        public ObsVal<bool> IsSelectFriendFilterType { get; private set; }
        public ObsVal<bool> IsSelectMineFilterType { get; private set; }
        public ObsVal<bool> IsSelectEnemyFilterType { get; private set; }

        public ListViewData<MarkInfoViewData> MarkInfoList { get; private set; }

        protected override void Init()
        {
            // These starting values match what FilterMarkInfo sets for ALL, so the flags agree
            // with the filter before any click.
            SelectFilterType = NewVal(MarkType.ALL);
            IsSelectAllFilterType = NewVal(true);
            IsSelectEnemyFilterType = NewVal(false);
            IsSelectFriendFilterType = NewVal(false);
            IsSelectMineFilterType = NewVal(false);

            // Filled by the presenter's refresh with one MarkInfoViewData per mark.
            MarkInfoList = NewData<ListViewData<MarkInfoViewData>>();
        }
    }
}
