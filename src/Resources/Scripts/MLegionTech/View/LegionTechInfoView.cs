/*
 * Panel view for one technology. DoLoadPanel loads the info prefab into the container, has the
 * presenter fill the view data from the LegionTech passed as the first open argument, and binds
 * the data to the panel. Clicks on ReduceBtn close the panel, and clicks on DonateBtn forward the
 * clicked row's contribution type to the presenter.
 */
using Assets.Src.SG.M.MLegionTech.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MLegionTech.View
{
    class LegionTechInfoView : BasicPanelView<LegionTechInfoPresenter>
    {
        [Inject]
        private LegionTechInfoViewData mLTIVD;

        /// <summary>
        /// Root of the loaded prefab, set in DoLoadPanel; pausing and continuing hide and show it.
        /// </summary>
        private GameObject legionTechInfoPanel;

        public LegionTechInfoView()
        {
        }

        protected override FF.Event.Observable.ObsVal<string> PanelTitle
        {
            get
            {
                return mLTIVD.Title;
            }
        }

        protected override void DoContinuePanel()
        {
            legionTechInfoPanel.SetActive(true);
        }
        protected override void DoPausePanel()
        {
            legionTechInfoPanel.SetActive(false);
        }

        protected override IEnumerator<FF.Worker.Yieldable> DoEnterPanel(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }
        protected override IEnumerator<FF.Worker.Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }
        protected override IEnumerator<FF.Worker.Yieldable> DoLoadPanel(object[] args)
        {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("legiontech/prefab/legiontechinfopanel", "LegionTechInfoPanel", ghost, Container, true);

            this.legionTechInfoPanel = ghost.AsPrefab();
            // args[0] must be a LegionTech; any other type throws InvalidCastException, and an
            // empty array throws IndexOutOfRangeException.
            Presenter.UpdateInfo((LegionTech)args[0]);

            LegionTechInfoPanel panel = this.legionTechInfoPanel.GetComponent<LegionTechInfoPanel>();
            panel.BindData(mLTIVD);

            // Each handler reacts only to the element whose name matches its filter.
            UIEvent.onClick.AddHandler(delegate (UIVisualElement catcher, PointerEventData eventData)
            {
                Close();
            }).Filter(catcher => catcher.ElementName == "ReduceBtn");

            UIEvent.onClick.AddHandler(delegate (UIVisualElement catcher, PointerEventData eventData)
            {
                // The clicked element's Data is cast to the row view data; its Type was set by the
                // presenter from the row index.
                LegionTechDemandItemViewData data = (LegionTechDemandItemViewData)catcher.Data;
                Presenter.Contribute(data.Type);
            }).Filter(catcher => catcher.ElementName == "DonateBtn");
        }

        protected override void DoUnloadPanel()
        {
        }
    }
}
