/*
 * Holds the notice item list that GameNoticePanel passes to its scroll panel; Init creates the
 * list once and nothing here adds items.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MActivity.View.Notice;
using Assets.Src.SG.M.MCommon.ScrollView;

namespace Assets.Src.SG.M.MCommon.Notice.GameNotice
{
    class GameNoticeViewData : ViewData
    {
        public ListViewData<ActivityNoticeItemViewData> NoticeList { get; private set; }

        protected override void Init()
        {
            NoticeList = NewData<ListViewData<ActivityNoticeItemViewData>>();
        }
    }
}
