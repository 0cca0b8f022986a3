/*
 * Home screen view that loads the home panel prefab into its container and binds the injected
 * HomeViewData to that panel. It wires clicks on named UI elements to local view-data toggles, to
 * HomePresenter actions or to ViewFacade. Entering and exiting play the container's appear and
 * disappear, while pause and continue only hide and show the loaded panel. DoLoad must run first,
 * because it is the only place that sets homePanel and registers the click handlers.
 */
using FF.Event;
using System.Collections.Generic;
using UnityEngine;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Common;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MHome.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MCommon.Notice;
using Assets.Src.SG.M.MChat.View;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Worker;
using FF.Common;

namespace Assets.Src.SG.M.MHome.View {

    class HomeView : BasicView<HomePresenter>{

        /// <summary>
        /// This is injected rather than created here, so the toggles written by the click handlers
        /// below go into the same instance the panel was bound to in DoLoad.
        /// </summary>
        [FF.IOC.Injection.Inject]
        private HomeViewData mHomeViewData;

        /// <summary>
        /// Holds the loaded prefab instance and stays null until DoLoad completes, so calling
        /// DoPause or DoContinue before then would throw.
        /// </summary>
        private GameObject homePanel;

        protected override void DoContinue()
        {
            homePanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoLoad(object[] args)
        {
            ResGhost ghost = NewResGhost();
            // The load yields, so the instance is read from the ghost only after loading has
            // finished. The prefab is placed under Container, which DoEnter and DoExit then make
            // appear and disappear.
            yield return ResService.LoadPrefab("home/prefab/homepanel", "HomePanel", ghost, Container);
            homePanel = ghost.AsPrefab();

            HomePanel panel = homePanel.GetComponent<HomePanel>();
            panel.BindData(mHomeViewData);

            // Each handler runs only for clicks whose catcher passes its Filter. Names are
            // compared with string ==, so they must match the prefab's element names exactly, case
            // included. MoreEntry and ReduceEntry set ShowMore directly, without going through the
            // presenter.
            UIEvent.onClick.AddHandler((UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData eventData) => { mHomeViewData.ShowMore.Value = true; }).Filter((UIVisualElement catcher) => { return catcher.ElementName == "MoreEntry"; });
            UIEvent.onClick.AddHandler((UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData eventData) => { mHomeViewData.ShowMore.Value = false; }).Filter((UIVisualElement catcher) => { return catcher.ElementName == "ReduceEntry"; });

            // This single handler serves every element name that HomeOPTypes.HasEntryName accepts.
            // It maps the clicked name to an operation type through HomeOPTypes.GetType and passes
            // that type to HomeOperate.
            UIEvent.onClick.AddHandler((UIVisualElement catcher) => { Presenter.HomeOperate(HomeOPTypes.GetType(catcher.ElementName)); }).Filter(s => HomeOPTypes.HasEntryName(s.ElementName));

            UIEvent.onClick.AddHandler(() => { Presenter.LocationSelf(); }).Filter((UIVisualElement catcher) => { return catcher.ElementName == "LocationSelfBtn"; });

            UIEvent.onClick.AddHandler(() => { Presenter.Mark(); }).Filter((UIVisualElement catcher) => { return catcher.ElementName == "MarkBtn"; });

            UIEvent.onClick.AddHandler(() => { Presenter.Search(); }).Filter((UIVisualElement catcher) => { return catcher.ElementName == "SearchBtn"; });

            UIEvent.onClick.AddHandler(() => { Presenter.LocationPos(); }).Filter((UIVisualElement catcher) => { return catcher.ElementName == "LocationPosBtn"; });

            UIEvent.onClick.AddHandler(() => { Presenter.OpenTroopQuest(); }).Filter((UIVisualElement catcher) => { return catcher.ElementName == "QuestTask"; });

            UIEvent.onClick.AddHandler(() => { Presenter.OpenStation(); }).Filter((UIVisualElement catcher) => { return catcher.ElementName == "StationBtn"; });

            UIEvent.onClick.AddHandler(() => { Presenter.OpenTroopQuest(); }).Filter((UIVisualElement catcher) => { return catcher.ElementName == "CapitalWarBtn"; });
            UIEvent.onClick.AddHandler(() => { Presenter.OpenCityStation(); }).Filter((UIVisualElement catcher) => { return catcher.ElementName == "BeStationBtn"; });
            UIEvent.onClick.AddHandler(() => { Presenter.OpenBeRobbed(); }).Filter((UIVisualElement catcher) => { return catcher.ElementName == "CityAttackedBtn"; });
            UIEvent.onClick.AddHandler(() => { Presenter.OpenCapitalAttacked(); }).Filter((UIVisualElement catcher) => { return catcher.ElementName == "CapitalAttackedBtn"; });

            UIEvent.onClick.AddHandler(() => { Presenter.ClearNewBuildableBuildingList(); }).Filter((UIVisualElement catcher) => { return catcher.ElementName == "BuildableBuildingKnowBtn"; });
            UIEvent.onClick.AddHandler(() => { Presenter.GOTOBuildableBuilding(); }).Filter((UIVisualElement catcher) => { return catcher.ElementName == "BuildableBuildingGOTOBtn"; });

            // Activity panel visibility is toggled locally through ShowActivity, the same way
            // ShowMore is toggled above.
            UIEvent.onClick.AddHandler(() => { mHomeViewData.ShowActivity.Value = false; }).Filter((UIVisualElement catcher) => { return catcher.ElementName == "CloseActBtn"; });

            UIEvent.onClick.AddHandler(() => { mHomeViewData.ShowActivity.Value = true; }).Filter((UIVisualElement catcher) => { return catcher.ElementName == "OpenActBtn"; });

            // Two different element names lead to the same ViewFacade.OpenCapitalWar call, and
            // both bypass the presenter.
            UIEvent.onClick.AddHandler(() => { ViewFacade.OpenCapitalWar(); }).Filter((UIVisualElement catcher) =>{return catcher.ElementName == "CapitalWarReadyBtn";});
            UIEvent.onClick.AddHandler(() => { ViewFacade.OpenCapitalWar(); }).Filter((UIVisualElement catcher) =>{return catcher.ElementName == "CapitalWarApplyBtn";});

        }

        protected override void DoPause()
        {
            // This only hides the panel: nothing here removes the click handlers or unbinds the
            // data.
            homePanel.SetActive(false);
        }

        protected override void DoUnload()
        {
        }

        protected override bool Barrier
        {
            get {
                return false;
            }
        }
    }
}
