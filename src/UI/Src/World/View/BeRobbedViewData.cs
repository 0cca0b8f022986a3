/*
 * Top-level view data of the rob list: a localized title plus a list of row view data that is
 * rebuilt from quest tasks.
 */
using System;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MWorld.Domain;
using FF.Event.Observable;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MWorld.View
{
    class BeRobbedViewData : ViewData
    {
        #region implement

        protected override void Init()
        {
            TitleText = NewVal("WORLD_BE_ROBBED_TITLE".GetLan());
            BeRobbedList = NewData<ListViewData<BeRobbedItemViewData>>();
        }

        #endregion

        #region property

        public ObsVal<String> TitleText { get; private set; }

        public ListViewData<BeRobbedItemViewData> BeRobbedList { get; private set; }

        #endregion

        public void UpdateBeRobbedList(IList<QuestTask> list)
        {
            // RefreshDataList maps the tasks onto row view data, and the callback fills each row
            // from its task through UpdateQuestTask.
            BeRobbedList.RefreshDataList<QuestTask>(list, (vd, task) =>
            {
                vd.UpdateQuestTask(task);
            });
        }
    }
}
