/*
 * Holds the city station popup's title and its scrollable list of station rows. UpdateStationList
 * takes a fresh list of quest tasks from the presenter and lets the list view data refresh its
 * rows. Each row is filled through its own UpdateTask.
 */
namespace Assets.Src.SG.M.MWorld.View
{
    using Assets.Src.Core.Common;
    using Assets.Src.SG.M.MCommon.ScrollView;
    using Assets.Src.SG.M.MWorld.Domain;
    using FF.Event.Observable;
    using FF.IOC.Injection;
    using global::System;
    using global::System.Collections.Generic;

    internal class CityStationViewData : Assets.Src.Core.Framework.ViewData
    {
        public CityStationViewData()
        {
        }

        protected override void Init()
        {
            this.TitleText = this.NewVal<string>(CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_STATION_BTN"));
            this.CityStationList = this.NewData<Assets.Src.SG.M.MCommon.ScrollView.ListViewData<CityStationItemViewData>>();
        }

        /// <summary>
        /// Row reuse and resizing are left to RefreshDataList. This method only supplies the
        /// per-row fill step, which pairs each row view data with one task.
        /// </summary>
        public void UpdateStationList(IList<QuestTask> list)
        {
            this.CityStationList.RefreshDataList<QuestTask>(list, delegate (CityStationItemViewData vd, QuestTask task) {
                vd.UpdateTask(task);
            });
        }

        public ObsVal<string> TitleText { get; private set; }

        public Assets.Src.SG.M.MCommon.ScrollView.ListViewData<CityStationItemViewData> CityStationList { get; private set; }
    }
}
