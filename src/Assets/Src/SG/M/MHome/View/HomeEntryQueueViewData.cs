/*
 * Builds the view data for a queue of home entries. It creates one HomeEntryViewData per
 * comma-separated type name in a localized list, in that list's order, and lets callers look
 * entries up by their type.
 */
using System;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MHome.Domain;
using FF.Event.Observable;
using Assets.Src.SG;

namespace Assets.Src.SG.M.MHome.View
{
    class HomeEntryQueueViewData : ViewData
    {
        protected override void Init()
        {
            EntryList = NewData<ListViewData<HomeEntryViewData>>();
            "HOME_ENTRY_QUEUE_TYPE_LIST".GetLan().SplitByChar(',').Stream().ForEach((type) =>
            {
                var entryData = NewData<HomeEntryViewData>();
                entryData.Type.Value = type.ToEnum<HomeOPType>();

                EntryList.DataList.Add(entryData);
            });
        }

        public ListViewData<HomeEntryViewData> EntryList { get; private set; }

        public HomeEntryViewData GetEntryVD(HomeOPType type)
        {
            // A linear scan over the entries built in Init, so a type left out of the localized
            // list has no entry to find here.
            return EntryList.DataList.Search((vd) => { return vd.Type == type; });
        }
    }
}
