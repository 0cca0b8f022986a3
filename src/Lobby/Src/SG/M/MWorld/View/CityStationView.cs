/*
 * Popup view for the city station list. On load it instantiates the station panel prefab, binds it
 * to the injected view data and registers click handlers. The handlers are matched by element name
 * and route to presenter actions. Each row handler reads the clicked element's row view data and
 * passes its quest task to the presenter. Pause and continue hide and show the panel. Entering and
 * exiting play the container's appear and disappear.
 */
namespace Assets.Src.SG.M.MWorld.View
{
    using Assets.Src.Core.Common;
    using Assets.Src.SG;
    using Assets.Src.SG.M.MCommon.ScrollView;
    using Assets.Src.SG.M.MWorld;
    using Assets.Src.SG.M.MWorld.Domain;
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Visual;
    using FF.Event;
    using FF.IOC.Injection;
    using FF.Worker;
    using global::System;
    using global::System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.EventSystems;

    internal class CityStationView : BasicPopView<CityStationPresenter>
    {
        [Inject(false)]
        private CityStationViewData mViewData;
        private GameObject mCityStationPanel;

        public CityStationView()
        {
        }

        /// <summary>
        /// The panel reference is assigned in DoPopLoad, so this relies on the load having
        /// completed first.
        /// </summary>
        protected override void DoPopContinue()
        {
            this.mCityStationPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return base.Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return base.Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost ghost = base.NewResGhost();
            yield return base.ResService.LoadPrefab("world/prefab/citystationpanel", "CityStationPanel", ghost, base.Container, true);
            this.mCityStationPanel = ghost.AsPrefab();
            // Binding hands the panel the same view data instance the presenter updates, so each
            // one-second refresh reaches the panel's list.
            this.mCityStationPanel.GetComponent<CityStationPanel>().BindData(this.mViewData);
            ((EventFilter<UIVisualElement>) UIEvent.onClick.AddHandler(() => {
                this.Close();
            }, 0, false)).Filter(catcher => catcher.ElementName == "CloseBtn");
            ((EventFilter<UIVisualElement>) UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) => {
                this.Presenter.Station(catcher.GetData<CityStationItemViewData>().QT);
            }, 0, false)).Filter(catcher => catcher.ElementName == "StationBtn");
            ((EventFilter<UIVisualElement>) UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) => {
                this.Presenter.StandBy(catcher.GetData<CityStationItemViewData>().QT);
            }, 0, false)).Filter(catcher => catcher.ElementName == "StandByBtn");
            ((EventFilter<UIVisualElement>) UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) => {
                this.Presenter.ComeBack(catcher.GetData<CityStationItemViewData>().QT);
            }, 0, false)).Filter(catcher => catcher.ElementName == "ComeBackBtn");
            ((EventFilter<UIVisualElement>) UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) => {
                this.Presenter.OpenTroopInfo(catcher.GetData<CityStationItemViewData>().QT);
            }, 0, false)).Filter(catcher => catcher.ElementName == "StationItem");
        }

        protected override void DoPopPause()
        {
            this.mCityStationPanel.SetActive(false);
        }

        /// <summary>
        /// Nothing is released here. The loaded prefab is tracked by the resource ghost created in
        /// DoPopLoad.
        /// </summary>
        protected override void DoUnload()
        {
        }
    }
}
