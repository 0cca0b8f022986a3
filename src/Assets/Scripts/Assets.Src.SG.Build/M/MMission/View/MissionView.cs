/*
 * Drives the mission panel. Loading brings in the mission panel prefab, binds it to the injected
 * MissionViewData, selects the starting mission tab and registers UI handlers. Each handler
 * matches an element name and forwards the view data attached to that element to a presenter
 * method, so this class holds no game logic of its own. The other overrides only show or hide what
 * loading created: pause and continue toggle the loaded prefab, and enter and exit animate the
 * container. Pause and continue therefore rely on DoLoadPanel having finished first.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.StarList;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MMission.View
{
    internal class MissionView : BasicPanelView<MissionPresenter>
    {
        /// <summary>
        /// Shared model for the whole panel; the loaded MissionPanel binds to it and PanelTitle
        /// reads from it.
        /// </summary>
        [Inject(false)]
        private MissionViewData mMissionViewData;
        /// <summary>
        /// Null until DoLoadPanel has finished its prefab load, and DoPausePanel and
        /// DoContinuePanel dereference it.
        /// </summary>
        private UnityEngine.GameObject missionPanel;

        public MissionView()
        {
        }

        /// <summary>
        /// Returns the observable itself rather than a string, so later changes to the view data's
        /// title reach the base panel's title display.
        /// </summary>
        protected override ObsVal<string> PanelTitle
        {
            get { return mMissionViewData.Title; }
        }

        /// <summary>
        /// Reactivates the prefab that DoPausePanel deactivated, with its bindings intact.
        /// </summary>
        protected override void DoContinuePanel()
        {
            missionPanel.SetActive(true);
        }

        /// <summary>
        /// The arguments are not used here; the container appears with AppearType.NONE.
        /// </summary>
        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        /// <summary>
        /// The yield suspends until the prefab load completes, so the lines after it can use the
        /// ghost's result; args[0] must be a boxed int, or the cast and index throw.
        /// </summary>
        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("mission/prefab/missionpanel", "MissionPanel", ghost, Container, true);

            missionPanel = ghost.AsPrefab();
            missionPanel.GetComponent<MissionPanel>().BindData(mMissionViewData);
            // Selects the starting tab before any handler exists, so this call goes straight to
            // the presenter rather than through onTabSelected.
            Presenter.SelectMissionTab((int) args[0]);

            AddHandler();
        }

        /// <summary>
        /// Every handler is filtered by element name, and the names must match the prefab exactly,
        /// including spellings such as DaliyGotoBtn. Handlers read back the Data object that the
        /// item components attach with GetVisualElement().Data, so the generic type must fit what
        /// was attached.
        /// </summary>
        private void AddHandler()
        {
            // Both tab bars raise onTabSelected, and only the element name tells a mission tab
            // change from an achievement tab change.
            UIEvent.onTabSelected.AddHandler((catcher, index) => { Presenter.SelectMissionTab(index); })
                .Filter(catcher => catcher.ElementName == "MissionTabbarPanel");

            UIEvent.onTabSelected.AddHandler((catcher, index) => { Presenter.SelectAchievementTab(index); })
                .Filter(catcher => catcher.ElementName == "AchievementTabbarPanel");

            UIEvent.onClick.AddHandler((catcher, data) =>
                                           {
                                               Presenter.OpenMissionTip(catcher.GetData<MissionItemViewData>());
                                           })
                .Filter(catcher => catcher.ElementName == "TipBtn");

            UIEvent.onClick.AddHandler((catcher, data) =>
                                           {
                                               Presenter.DoLinkOperation(catcher.GetData<MissionItemViewData>());
                                           })
                .Filter(catcher => catcher.ElementName == "MainMissionGotoBtn");

            // ReceiveAward's result is started with RunAsJob rather than yielded, so the click
            // handler returns at once while the award request proceeds.
            UIEvent.onClick.AddHandler((catcher, data) =>
                                           {
                                               Presenter.ReceiveAward(catcher.GetData<MissionItemViewData>()).RunAsJob();
                                           })
                .Filter(catcher => catcher.ElementName == "RewardBtn");

            UIEvent.onClick.AddHandler((catcher, data) =>
                                           {
                                               Presenter.AcceptMission(catcher.GetData<MissionItemViewData>());
                                           })
                .Filter(catcher => catcher.ElementName == "AcceptBtn");

            // FinishBtn reads an item's data, while GiveUpBtn and RefreshBtn below read the weekly
            // container's data, because those actions apply to the whole weekly set.
            UIEvent.onClick.AddHandler((catcher, data) => { Presenter.FinishImmediate(catcher.GetData<WeeklyMissionItemViewData>()); })
                .Filter(catcher => catcher.ElementName == "FinishBtn");

            UIEvent.onClick.AddHandler((catcher, data) =>
                                           {
                                               Presenter.GiveUpMission(catcher.GetData<WeeklyMissionContainerViewData>());
                                           })
                .Filter(catcher => catcher.ElementName == "GiveUpBtn");

            UIEvent.onClick.AddHandler((catcher, data) =>
                                           {
                                               Presenter.RefreshMission(catcher.GetData<WeeklyMissionContainerViewData>());
                                           })
                .Filter(catcher => catcher.ElementName == "RefreshBtn");

            // Uses the parameterless overload because the explanation does not depend on any
            // element data.
            UIEvent.onClick.AddHandler(() => { Presenter.OpenWeeklyMissExplain(); })
                .Filter(catcher => catcher.ElementName == "WeeklyExplainBtn");

            UIEvent.onClick.AddHandler((catcher, data) =>
                                           {
                                               Presenter.OpenDailyProMissionAward(catcher.GetData<MissionItemViewData>());
                                           })
                .Filter(catcher => catcher.ElementName == "DailyRewardTipBtn");

            // The daily progress reward uses the same ReceiveAward path as the ordinary RewardBtn.
            UIEvent.onClick.AddHandler((catcher, data) =>
                                           {
                                               Presenter.ReceiveAward(catcher.GetData<MissionItemViewData>()).RunAsJob();
                                           })
                .Filter(catcher => catcher.ElementName == "DailyProRewardBtn");

            UIEvent.onClick.AddHandler((catcher, data) =>
                                           {
                                               Presenter.DoLinkOperation(catcher.GetData<MissionItemViewData>());
                                           })
                .Filter(catcher => catcher.ElementName == "DaliyGotoBtn");

            UIEvent.onClick.AddHandler((catcher, data) => { Presenter.OpenAchAwardMissionView(); })
                .Filter(catcher => catcher.ElementName == "AchievementAwardBtn");

            UIEvent.onClick.AddHandler((catcher, data) => { Presenter.OpenRank(); })
                .Filter(catcher => catcher.ElementName == "AchievementRankBtn");
        }

        /// <summary>
        /// Hides the prefab instead of destroying it, so DoContinuePanel can reshow it without
        /// reloading or rebinding.
        /// </summary>
        protected override void DoPausePanel()
        {
            missionPanel.SetActive(false);
        }

        /// <summary>
        /// Nothing here releases the prefab or the handlers registered during loading.
        /// </summary>
        protected override void DoUnloadPanel()
        {
        }
    }
}
