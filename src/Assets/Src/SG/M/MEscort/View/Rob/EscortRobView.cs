/*
 * Shows the rob panel. It loads the EscortRobPanel prefab, binds the prefab to the shared rob view
 * data and sends clicks on the element named RobBtn to the presenter's Rob. Pausing and continuing
 * only hide and show the loaded panel, entering and exiting play the container's appear and
 * disappear, and the title comes from the view data.
 */
namespace Assets.Src.SG.M.MEscort.View.Rob
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG;
    using Assets.Src.SG.M.MForm.Domain;
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Visual;
    using FF.Event;
    using FF.Event.Observable;
    using FF.IOC.Injection;
    using FF.Worker;
    using global::System;
    using global::System.Collections.Generic;
    using UnityEngine;

    internal class EscortRobView : BasicPanelView<EscortRobPresenter>
    {
        [Inject(false)]
        private EscortRobViewData mViewData;
        private GameObject mPanel;

        public EscortRobView()
        {
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            ResGhost mGhost = this.NewResGhost();
            yield return this.ResService.LoadPrefab("escort/prefab/escortrobpanel", "EscortRobPanel", mGhost, this.Container, true);
            this.mPanel = mGhost.AsPrefab();
            // Binding and the click handler are set up once for each load, and the filter passes
            // only clicks whose element name is RobBtn.
            this.mPanel.GetComponent<EscortRobPanel>().BindData(this.mViewData);
            ((EventFilter<UIVisualElement>) this.UIEvent.onClick.AddHandler(new Handler(delegate {
                this.Presenter.Rob();
            }), 0, false)).Filter(e => e.ElementName == "RobBtn");
        }

        protected override void DoContinuePanel()
        {
            this.mPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            yield return this.Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return this.Container.Disappear();
        }

        protected override void DoPausePanel()
        {
            // mPanel is assigned only in DoLoadPanel, so pausing and continuing depend on the
            // panel having been loaded.
            this.mPanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {
        }

        protected override ObsVal<string> PanelTitle
        {
            get
            {
                return this.mViewData.Title;
            }
        }
    }
}
