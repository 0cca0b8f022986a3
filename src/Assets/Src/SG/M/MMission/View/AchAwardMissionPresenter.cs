/*
 * Presenter for the achievement reward popup. It reads the ACHI_PROGRESS missions from
 * MissionService and pushes them into AchAwardMissionViewData, building each row's award list
 * through ItemService. The list is filled when the view is entered and rebuilt on each
 * mission-change event while the view is active. Award claiming is inherited from the base
 * presenter.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using System.Collections;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MMission.View
{
    class AchAwardMissionPresenter : BasicMissionPresenter      //成就奖励界面
    {
        [InjectAttribute(isOptional = false)]
        private MissionService mMissionService;
        [InjectAttribute(isOptional = false)]
        private AchAwardMissionViewData mViewData;
        [InjectAttribute(isOptional = false)]
        private ItemService mItemService;
        [InjectAttribute(isOptional = false)]
        private MissionEventGroup mMEG;

        public override void OnViewEnter(object[] args)
        {
            UpdateMission();
        }

        public override void OnViewActivated()
        {
            // The handler is added on activation and removed on deactivation, so mission changes
            // only trigger refreshes while the view is active.
            mMEG.onMissionChanged.AddHandler(OnMissionChangedHandler, 0, false);
        }

        public override void OnViewDeactivate()
        {
            mMEG.onMissionChanged.RemoveHandler(OnMissionChangedHandler);
        }

        private void OnMissionChangedHandler()
        {
            UpdateMission();
        }

        private void UpdateMission()
        {
            var list = mMissionService.GetMissionList(SGMissionType.ACHI_PROGRESS);
            // UpdateAchAwardMission is handed over as the per-row callback, so the list calls it
            // once for each mission it binds.
            mViewData.UpdateAchAwardMission(list, UpdateAchAwardMission);
        }

        private void UpdateAchAwardMission(AchAwardMissionItemViewData vd, Mission mission)
        {
            // Each row gets a new list: every award model of the mission becomes an Award through
            // ItemService, in the model's order, before the row is filled.
            IList<Award> awardList = new List<Award>();
            foreach (var model in mission.Model.Awards)
            {
                awardList.Add(mItemService.CreateAward(model));
            }
            vd.UpdateAchAwardMission(mission, awardList);
        }
    }
}
