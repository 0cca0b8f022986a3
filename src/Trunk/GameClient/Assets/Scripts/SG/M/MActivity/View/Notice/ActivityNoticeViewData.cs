/*
 * Holds observable view state for an activity notice screen as a list of entries, each with a
 * title and detail text.
 */
using Assets.Src.SG.M.MActivity.Domain.Notice;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MActivity.View.Notice
{
    class ActivityNoticeViewData : ActivityBasicViewData
    {
        protected override void Init()
        {
            base.Init();
            NoticeList = NewData<ListViewData<ActivityNoticeItemViewData>>();
        }

        public ListViewData<ActivityNoticeItemViewData> NoticeList { get; private set; }
    }

    class ActivityNoticeItemViewData : Core.Framework.ViewData
    {
        protected override void Init()
        {
            Title = NewVal(string.Empty);
            DetailNotice = NewVal(string.Empty);
        }

        public ObsVal<string> Title { get; private set; }
        public ObsVal<string> DetailNotice { get; private set; }

        /// <summary>
        /// Maps the model's Name to Title and its DetailDesc to DetailNotice through the string
        /// overload, so both overloads set the same two fields.
        /// </summary>
        public void Update(NoticeModel model)
        {
            Update(model.Name, model.DetailDesc);
        }

        public void Update(string title, string detailStr)
        {
            Title.Value = title;
            DetailNotice.Value = detailStr;
        }
    }
}
