/*
 * Drives the list of rob tasks aimed at the player. While the view is active, a job refreshes the
 * list from WorldService once per second. The two public methods close this view and then open
 * either a task's troop details or the troop screen aimed at defending the player's own city.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.Server.Enum;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MWorld.View
{
    class BeRobbedPresenter : Presenter
    {
        #region inject

        [Inject(false)]
        BeRobbedViewData mViewData;

        [Inject(false)]
        WorldService mWorldService;        

        #endregion

        #region implement

        public override void OnViewLoad(object[] args)
        { }

        public override void OnViewActivated()
        {
            // Starting the job here and cancelling it on deactivation means polling runs only
            // while the view is on screen.
            updateBeRobbedJob = UpdateBeRobbed().RunAsJob();
        }

        public override void OnViewDeactivate()
        {
            updateBeRobbedJob.Cancel();
            updateBeRobbedJob = null;
        }

        #endregion

        Job updateBeRobbedJob;

        IEnumerator<Yieldable> UpdateBeRobbed()
        {
            while (true)
            {
                // Refreshing before the first wait fills the list as soon as the view activates
                // instead of a second later.
                UpdateList();
                yield return Jobs.WaitSecond(1f);
            }
        }        

        void UpdateList()
        {
            var qts = mWorldService.GetPassiveQTs(QuestType.ROB).ToList();
            mViewData.UpdateBeRobbedList(qts);
        }

        public void OpenInfoView(QuestTask task)
        {
            CloseView();
            ViewFacade.OpenTroopDetails(task);          
        }

        public void OpenTroop()
        {
            CloseView();
            // The target's label is the localized main-city text filled with the player's column
            // and row.
            var target = TroopTarget.CreateTroopTargetForCityDef(
                "TROOP_TARGET_MAIN_CITY".GetLan().Formatx(mWorldService.MyPosition.Col, mWorldService.MyPosition.Row));
            ViewFacade.OpenTroop(target);
        }
    }    
}
