/*
 * Shows the troop details panel. Loading instantiates the prefab into the container and binds it
 * to the shared TroopDetailsViewData, while pause and continue hide and show that panel without
 * reloading it. The presenter fills the data, and this view only forwards the cancel click.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using FF.Event;
using FF.Event.Observable;
using FF.Worker;
using FF.Common;
using FF.IOC;
using FF.IOC.Injection;
using DG.Tweening;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MTroop.View {
    internal class TroopDetailsView : BasicPanelView<TroopDetailsPresenter> {

        [Inject(false)]
        private TroopDetailsViewData mTroopDetailsViewData;

        private GameObject mTroopDetailsPanel;

        public TroopDetailsView() {
        }

        protected override ObsVal<string> PanelTitle {
            get { return mTroopDetailsViewData.Title; }
        }

        protected override void DoContinuePanel() {
            mTroopDetailsPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args) {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExitPanel() {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args) {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("troop/prefab/troopdetailspanel", "TroopDetailsPanel", ghost, Container, true);
            // The ghost holds the loaded prefab only after the yield above has completed.
            mTroopDetailsPanel = ghost.AsPrefab();
            mTroopDetailsPanel.GetComponent<TroopDetailsPanel>().BindData(mTroopDetailsViewData);

            // Only clicks on the element named CancelBtn reach the presenter's
            // ExecuteTaskComeBack; clicks on other elements are filtered out.
            UIEvent.onClick
                .AddHandler((UIVisualElement catcher, PointerEventData data) => {
                    Presenter.ExecuteTaskComeBack();
                })
                .Filter((UIVisualElement catcher) => {
                    return catcher.ElementName == "CancelBtn";
                });
        }

        protected override void DoPausePanel() {
            mTroopDetailsPanel.SetActive(false);
        }

        protected override void DoUnloadPanel() {
        }
    }
}
