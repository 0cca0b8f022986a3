/*
 * Holds the list of troops out on quest tasks and a description shown only when that list is
 * empty. UpdateTaskList refreshes both, passing each row and its task to the caller's
 * updateAction.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using FF.Event;
using FF.Event.Observable;
using FF.Worker;
using FF.Common;
using FF.IOC;
using FF.IOC.Injection;
using DG.Tweening;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MStagedActivity;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MTroop.View {
    
    internal class TroopExecuteTaskListVD : ViewData {

        public TroopExecuteTaskListVD() {
        }

        protected override void Init() {
            ExecuteTaskList = NewData<ListViewData<TroopExecuteTaskVD>>();
            Desc = NewVal(string.Empty);
        }
        
        public ListViewData<TroopExecuteTaskVD> ExecuteTaskList { get; private set; }
        public ObsVal<string> Desc { get; private set; }

        public void UpdateTaskList(IList<QuestTask> list, Action<TroopExecuteTaskVD, QuestTask> updateAction) {
            // Cleared first so the empty-list text from an earlier call goes away once tasks
            // exist.
            Desc.Value = string.Empty;
            if (list.Count <= 0) {
                Desc.Value = CommonExtensions.GetLan("TROOP_NO_EXECUTE_TASK_DESC");
            }
            ExecuteTaskList.RefreshDataList(list, updateAction);
        }
    }
}
