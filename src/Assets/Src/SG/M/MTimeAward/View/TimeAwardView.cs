/*
 * A pop-up view for a timed award that closes only through its buttons, because ClickToClose is
 * false. DoPopLoad loads the TimeAwardPanel prefab into Container, binds it to viewData, and has
 * the presenter fill data for the TimeAwardType passed as the first argument. It then wires the
 * GainBtn click to claim the award and the CloseBtn and SureBtn clicks to close the view. Pausing
 * and continuing the pop-up hide and show the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using FF.Worker;
using FF.Event;
using FF.IOC.Injection;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MTimeAward.Domain;

namespace Assets.Src.SG.M.MTimeAward.View {
    internal class TimeAwardView : BasicPopView<TimeAwardPresenter> {
        [Inject(false)] private TimeAwardViewData viewData;

        private GameObject timeAwardPanel;

        protected override bool ClickToClose {
            get {
                return false;
            }
        }

        protected override void DoPopContinue() {
            timeAwardPanel.SetActive(true);
        }

        protected override void DoPopPause() {
            timeAwardPanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnter(params object[] args) {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit() {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoPopLoad(params object[] args) {
            var ghost = NewResGhost();
            // Loading is asynchronous. The ghost yields the instantiated prefab only after this
            // yield returns.
            yield return ResService.LoadPrefab("timeaward/prefab/timeawardpanel", "TimeAwardPanel", ghost, Container, true);

            timeAwardPanel = ghost.AsPrefab();

            var controller = timeAwardPanel.GetComponent<TimeAwardPanel>();
            controller.BindData(viewData);

            // The first argument must be a TimeAwardType, or this cast fails.
            Presenter.UpdateInfo((TimeAwardType)args[0]);

            ((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler((catcher, eventData) => Presenter.GainAward()))
                .Filter(catcher => catcher.ElementName == "GainBtn");

            ((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler((catcher, eventData) => Close()))
                .Filter(catcher => catcher.ElementName == "CloseBtn");

            ((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler((catcher, eventData) => Close()))
                .Filter(catcher => catcher.ElementName == "SureBtn");
        }

        protected override void DoUnload() {
        }
    }
}
