/*
 * Drives the city station popup. While the view is active, a repeating job pulls the passive
 * CITY_STATION quest tasks from the world service once a second and pushes them into the injected
 * view data. Deactivation cancels that job. The public methods are the row actions the view calls.
 * They forward a task's player and task IDs to the world service, or close this view and open the
 * troop details.
 */
namespace Assets.Src.SG.M.MWorld.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MWorld.Domain;
    using Assets.Src.SG.Server.Enum;
    using FF.IOC.Injection;
    using FF.Worker;
    using global::System;
    using global::System.Collections.Generic;

    internal class CityStationPresenter : Presenter
    {
        public CityStationPresenter()
        {
        }

        public override void OnViewActivated()
        {
            // The polling job exists only between activation and deactivation. OnViewDeactivate
            // assumes activation already ran, because it calls Cancel on this field without a null
            // check.
            this.updateCityStationJob = this.UpdateCityStation().RunAsJob();
        }

        public override void OnViewDeactivate()
        {
            this.updateCityStationJob.Cancel();
            this.updateCityStationJob = null;
        }

        /// <summary>
        /// This loops forever, so it only stops when the job is cancelled. The first refresh
        /// happens immediately, before the first one-second wait.
        /// </summary>
        private IEnumerator<Yieldable> UpdateCityStation()
        {
            while (true)
            {
                this.UpdateCityStationList();
                yield return FF.Worker.Jobs.WaitSecond(1f, true);
            }
        }

        private void UpdateCityStationList()
        {
            // The stream of passive tasks is copied into a list, so the view data refreshes from a
            // fixed snapshot of this poll.
            IList<QuestTask> list = this.mWorldService.GetPassiveQTs(QuestType.CITY_STATION).ToList<QuestTask>();
            this.mViewData.UpdateStationList(list);
        }

        public void Station(QuestTask task)
        {
            // Station and StandBy call the same service method. The flag is true to station the
            // troop and false to put it on standby.
            this.mWorldService.UpdateCityStation(task.PlayerID, task.ID, true);
        }

        public void StandBy(QuestTask task)
        {
            this.mWorldService.UpdateCityStation(task.PlayerID, task.ID, false);
        }

        public void ComeBack(QuestTask task)
        {
            this.mWorldService.RejectCityStation(task.PlayerID, task.ID);
        }

        public void OpenTroopInfo(QuestTask task)
        {
            // The popup is closed before the troop details open, so the details view is not
            // stacked on top of it.
            this.CloseView();
            ViewFacade.OpenTroopDetails(task);
        }

        [Inject(false)]
        private CityStationViewData mViewData;
        [Inject(false)]
        private WorldService mWorldService;
        private FF.Worker.Job updateCityStationJob;
    }
}
