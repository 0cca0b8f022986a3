/*
 * View data for a producer's task queue, holding ProducerTaskViewData items built from ProduceTask
 * objects through a caller-supplied callback. It offers the same add, remove-by-ID and
 * full-refresh operations as ProduceTaskListViewData, but exposes the list as ProducerTaskList.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Produce.View;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MProduction.Domain;
using FF.Event.Observable;
using System;
using SLua;

namespace Assets.Src.SG.M.MBarracks.View
{
    class ProducerViewData : ViewData
    {
        public ListViewData<ProducerTaskViewData> ProducerTaskList
        {
            get;
            private set;
        }



        protected override void Init()
        {
            this.ProducerTaskList = NewData<ListViewData<ProducerTaskViewData>>();
        }

        public void AddTask(ProduceTask task, Action<ProducerTaskViewData, ProduceTask> updateFunc)
        {
            ProducerTaskList.AddItem(task, updateFunc);
        }

        public void RemoveTask(long taskID)
        {
            var datalist = ProducerTaskList.DataList;
            // A result of -1 means no entry has this task ID, and the removal is then skipped
            // without error.
            var index = datalist.SearchIndex(vd => vd.TaskID == taskID);
            if (index != -1)
            {
                datalist.RemoveAt(index);
            }
        }

        /// <summary>
        /// The list is rebuilt from the given tasks, and updateFunc fills each entry from its task.
        /// </summary>
        public void UpdateTaskList(global::System.Collections.Generic.IList<ProduceTask> list, Action<ProducerTaskViewData, ProduceTask> updateFunc)
        {
            ProducerTaskList.RefreshDataList(list, updateFunc);
        }
    }
}
