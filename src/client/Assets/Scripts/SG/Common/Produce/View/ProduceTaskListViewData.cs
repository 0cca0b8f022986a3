/*
 * View data wrapping a list of ProducerTaskViewData items built from ProduceTask objects. A task
 * can be added singly with an update callback that fills its item, or removed by task ID. The
 * whole list can also be rebuilt from a fresh task list through the same callback.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.HSliderbar;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MProduction.Domain;
using Assets.Src.SG.System.Domain;
using FF.Event.Observable;
using SLua;
using System;
using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.Capacity;
using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MCommon.Produce.View
{
    class ProduceTaskListViewData : ViewData
    {
        public ListViewData<ProducerTaskViewData> List
        {
            get;
            private set;
        }

        protected override void Init()
        {
            // The list is created only here, so the other methods depend on Init having run first.
            List = NewData<ListViewData<ProducerTaskViewData>>();
        }

        public void AddTask(ProduceTask task, Action<ProducerTaskViewData, ProduceTask> updateFunc)
        {
            List.AddItem(task, updateFunc);
        }

        public void RemoveTask(long taskID)
        {
            var datalist = List.DataList;
            // SearchIndex yields -1 when no item has this task ID, so removing an unknown or
            // already removed task changes nothing.
            var index = datalist.SearchIndex(vd => vd.TaskID == taskID);
            if (index != -1)
            {
                datalist.RemoveAt(index);
            }
        }

        /// <summary>
        /// The callback is how each list entry gets filled from its task, so callers usually pass
        /// the same callback they use with AddTask.
        /// </summary>
        public void UpdateTaskList(IList<ProduceTask> list, Action<ProducerTaskViewData, ProduceTask> updateFunc)
        {
            List.RefreshDataList(list, updateFunc);
        }

    }
}
