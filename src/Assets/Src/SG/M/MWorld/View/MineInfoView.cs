/*
 * Pop-up that hosts the mine panel, with the same lifecycle as the mark pop-up. DoPopLoad loads
 * the panel and binds it to MineInfoViewData, then wires buttons by element name to
 * MineInfoPresenter actions. Pause and continue hide and show the panel, and enter and exit
 * animate the container.
 */
namespace Assets.Src.SG.M.MWorld.View
{
    using global::System.Collections.Generic;
    using Assets.Src.SG.M.MWorld.Domain;
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Visual;
    using FF.Event;
    using FF.Worker;
    using FF.IOC.Injection;

    class MineInfoView : BasicPopView<MineInfoPresenter>
    {
        [Inject(false)]
        private MineInfoViewData mMineInfoViewData;

        private UnityEngine.GameObject mMineInfoPanel;
        
        public MineInfoView()
        {
        }

        protected override void DoPopContinue()
        {
            // Relies on mMineInfoPanel having been assigned in DoPopLoad.
            mMineInfoPanel.SetActive(true);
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
            yield return ResService.LoadPrefab("world/prefab/mineinfopanel",
                "MineInfoPanel", ghost, Container);
            mMineInfoPanel = ghost.AsPrefab();
            // Binding to the same injected instance that the presenter fills is what makes
            // OnViewLoaded's values visible.
            mMineInfoPanel.GetComponent<MineInfoPanel>().BindData(mMineInfoViewData);

            UIEvent.onClick.AddHandler(() =>
            {
                Close();
            }).Filter(catcher => catcher.ElementName == "CloseBtn");

            // MarkBtn and CheckBtn map to MarkMine and CheckMine. CloseBtn closes without any
            // action.
            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.MarkMine();
            }).Filter(catcher => catcher.ElementName == "MarkBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.CheckMine();
            }).Filter(catcher => catcher.ElementName == "CheckBtn");

            // This handler takes the clicked element and its data. It reads the mine from the view
            // data attached to that element, not from the presenter's stored mine.
            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                 Presenter.AttackMine((MinePlace)catcher.GetData<MineInfoViewData>().MinePlace);
            }).Filter(catcher => catcher.ElementName == "AttackBtn");
        }

        protected override void DoPopPause()
        {
            mMineInfoPanel.SetActive(false);
        }

        protected override void DoUnload()
        {
        }
    }
}
