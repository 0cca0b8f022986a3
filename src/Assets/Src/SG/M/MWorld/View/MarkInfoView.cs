/*
 * Pop-up that hosts the mark panel. DoPopLoad loads the panel prefab into Container, binds it to
 * the injected MarkInfoViewData that MarkInfoPresenter also fills, and registers click handlers
 * picked by element name. DoEnter and DoExit play the container's appear and disappear. DoPopPause
 * and DoPopContinue hide and show the panel while another pop-up sits above it.
 */
namespace Assets.Src.SG.M.MWorld.View
{
    using global::System.Collections.Generic;
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Visual;
    using FF.Event;
    using FF.Worker;
    using FF.IOC.Injection;

    class MarkInfoView : BasicPopView<MarkInfoPresenter>
    {
        [Inject(false)]
        private MarkInfoViewData mMarkInfoViewData;

        private UnityEngine.GameObject mMarkInfoPanel;
        
        public MarkInfoView()
        {
        }

        protected override void DoPopContinue()
        {
            // Relies on DoPopLoad having already assigned mMarkInfoPanel.
            mMarkInfoPanel.SetActive(true);
        }
        
        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }
        
        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("world/prefab/markinfopanel",
                "MarkInfoPanel", ghost, Container);
            mMarkInfoPanel = ghost.AsPrefab();
            // Binding to the injected instance is what lets the values written by
            // MarkInfoPresenter.OnViewLoaded appear on the panel.
            mMarkInfoPanel.GetComponent<MarkInfoPanel>().BindData(mMarkInfoViewData);

            // CloseBtn and BackBtn both only close the pop-up, so nothing is saved.
            UIEvent.onClick.AddHandler(() =>
            {
                Close();
            }).Filter(catcher => catcher.ElementName == "CloseBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Close();
            }).Filter(catcher => catcher.ElementName == "BackBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                // The presenter adds the mark and closes the view itself, so this handler does not
                // call Close.
                Presenter.Mark();
            }).Filter(catcher => catcher.ElementName == "MarkBtn");
        }

        protected override void DoPopPause()
        {
            mMarkInfoPanel.SetActive(false);
        }

        protected override void DoUnload()
        {
        }
    }
}
