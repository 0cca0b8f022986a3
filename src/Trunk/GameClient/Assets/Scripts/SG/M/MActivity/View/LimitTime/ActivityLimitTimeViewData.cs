/*
 * Holds observable view state for a limited-time activity screen as a list of item entries. Update
 * fills each entry from a domain activity model: it copies the id, name and description, and
 * stores the given time text tinted yellow.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MActivity.View.LimitTime
{
    class ActivityLimitTimeViewData : ActivityBasicViewData
    {
        protected override void Init()
        {
            base.Init();
            DataList = NewData<ListViewData<ActivityLimitTimeItemViewData>>();
        }

        public ListViewData<ActivityLimitTimeItemViewData> DataList { get; private set; }
    }

    class ActivityLimitTimeItemViewData : Core.Framework.ViewData
    {
        protected override void Init()
        {
            ItemID = NewVal(0);
            Name = NewVal(string.Empty);
            DetailDesc = NewVal(string.Empty);
            TimeDesc = NewVal(string.Empty);
        }

        public ObsVal<int> ItemID { get; private set; }
        public ObsVal<string> Name { get; private set; }
        public ObsVal<string> DetailDesc { get; private set; }
        public ObsVal<string> TimeDesc { get; private set; }

        /// <summary>
        /// Overwrites every field on each call, so one entry can be reused for a different model.
        /// timeDesc passes through FormatColor before it is stored.
        /// </summary>
        public void Update(MActivity.Domain.LimitTime.LimitTimeActivityModel model, string timeDesc)
        {
            ItemID.Value = model.ItemID;
            Name.Value = model.Name;
            DetailDesc.Value = model.Desc;
            TimeDesc.Value = timeDesc.FormatColor(UnityEngine.Color.yellow);
        }
    }
}
