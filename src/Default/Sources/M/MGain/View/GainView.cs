/*
 * Panel view for the gain screen. DoLoadPanel loads the gain panel prefab into the container and
 * fills the view data through the presenter. It then binds the panel and routes clicks by element
 * name: VIPBtn and ResBtn open their views, and UseBtn buys the row's gain. Pause and continue
 * only toggle the loaded panel object, so they assume DoLoadPanel has already run.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MGain.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MGain.View {
    class GainView : BasicPanelView<GainPresenter> {
        [Inject]
        private GainViewData mGVD;

        private GameObject gainPanel;

        protected override ObsVal<string> PanelTitle {
            get { return mGVD.Title; }
        }

        protected override void DoContinuePanel() {
            gainPanel.SetActive(true);
        }

        protected override void DoPausePanel() {
            gainPanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args) {
            // Appears with no transition animation.
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExitPanel() {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args) {
            ResGhost ghost = NewResGhost();
            // Loads the GainPanel prefab from "gain/prefab/gainpanel" into Container and holds it
            // through the ghost.
            yield return ResService.LoadPrefab("gain/prefab/gainpanel", "GainPanel", ghost, Container, true);

            gainPanel = ghost.AsPrefab();

            // The view data is filled before BindData, so the scroll view starts with the current
            // rows.
            Presenter.UpdateInfo();

            var panel = gainPanel.GetComponent<GainPanel>();
            panel.BindData(mGVD);

            // Each click handler is filtered by the clicked element's name.
            UIEvent.onClick.AddHandler(delegate { Presenter.CheckVIP(); }).Filter(catcher => catcher.ElementName == "VIPBtn");
            UIEvent.onClick.AddHandler(delegate { Presenter.CheckRes(); }).Filter(catcher => catcher.ElementName == "ResBtn");
            UIEvent.onClick.AddHandler((catcher, eventData) => {
                // The row's GainItemViewData comes from the catcher's Data set in GainItem, and
                // its icon's item ID identifies the gain to buy.
                ObsVal<int> itemID = catcher.GetData<GainItemViewData>().Icon.ItemID;
                Presenter.BuyGain(itemID.Value);
                }).Filter(catcher => catcher.ElementName == "UseBtn");
        }

        protected override void DoUnloadPanel() {
        }
    }
}
