/*
 * Backs the troop details panel for one quest task. OnViewInit copies each form point model's
 * attack position into the panel's formation view data. OnViewLoad stores the task passed as the
 * first argument and fills the view data from it. ExecuteTaskComeBack, run from the cancel button,
 * reads that stored task, so it needs OnViewLoad to have run first.
 */
using UnityEngine;
using System;
using FF.Event;
using FF.Event.Observable;
using FF.Worker;
using FF.Common;
using FF.IOC;
using FF.IOC.Injection;
using DG.Tweening;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCapitalWar;
using Assets.Src.SG.M.MCapitalWar.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MStagedActivity;
using Assets.Src.SG.M.MStagedActivity.Domain;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MTroop.View {
    internal class TroopDetailsPresenter : Presenter {

        [Inject(false)]
        private TroopDetailsViewData mViewData;
        [Inject(false)]
        private ItemService mItemService;
        [Inject(false)]
        private CapitalWarService mCapitalWarService;
        [Inject(false)]
        private StagedActivityService mSAS;
        [Inject(false)]
        private FloatService mFS;

        private QuestTask task;

        public TroopDetailsPresenter() {
        }

        public void ExecuteTaskComeBack() {
            // Only an executing capital war task can be cancelled. If the capital war activity is
            // not in its APPLY state, a tip is floated and nothing else happens.
            if (task.IsExecute && task.TaskType == QuestType.CAPITAL_WAR) {
                StagedActivity stagedActivity = mSAS.GetActivity(ActivityType.CAPITAL_WAR);
                if (stagedActivity.State != ActivityState.APPLY) {
                    mFS.Float(CommonExtensions.GetLan("TROOP_CAPITAL_WAR_TIPS_1"));
                    return;
                }
                string desc = CommonExtensions.GetLan("TROOP_CAPITAL_WAR_TIPS");
                // Runs only on confirm. It finds the capital war entry whose capital model matches
                // the model of the task's place, then cancels the application by that entry's id.
                Action confirmHandler = delegate {
                    CapitalWarInfo info = mCapitalWarService.CapitalInfos
                    .Filter(i => i.CapitalModel.ItemID == (task.Place as CapitalPlace).Model.ItemID)
                    .GetFirst().Value;
                    mCapitalWarService.CancelApply(info.ItemID);
                };
                ViewFacade.OpenNormalConfirmBox(desc, confirmHandler, null, true, ConfirmBoxNotPromptType.EMPTY);
            }
        }

        public override void OnViewInit(object[] args) {
            mItemService.GetItemModels<FormPointModel>(SGItemType.FORM_POINT)
                .Stream()
                .ForEach(i => {
                    mViewData.FormVD.GetPoint(i.Index).PointPos.Value = i.AtkPos;
                });
        }
        
        public override void OnViewLoad(object[] args) {
            task = (QuestTask) args[0];
            mViewData.UpdateTroopDetails(task);
        }
    }
}
