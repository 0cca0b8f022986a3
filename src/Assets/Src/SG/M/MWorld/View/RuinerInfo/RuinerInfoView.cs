/*
 * Pop-up that loads the ruiner panel prefab into Container and binds it to the injected
 * RuinerInfoViewData that RuinerInfoPresenter fills. Enter and exit animate the container, and
 * pause and continue hide and show the panel. No click handlers are registered here.
 */
namespace Assets.Src.SG.M.MWorld.View.RuinerInfo
{
    using global::System.Collections.Generic;
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Visual;
    using FF.Worker;
    using FF.Event;
    using FF.IOC.Injection;

    class RuinerInfoView : BasicPopView<RuinerInfoPresenter>
    {
        [Inject(false)]
        private RuinerInfoViewData mViewData;

        private UnityEngine.GameObject mPanel;

        public RuinerInfoView()
        {
        }

        protected override void DoPopContinue()
        {
            // Relies on mPanel having been assigned in DoPopLoad.
            mPanel.SetActive(true);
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
            yield return ResService.LoadPrefab("world/prefab/ruinerinfopanel",
                "RuinerInfoPanel", ghost, Container);
            mPanel = ghost.AsPrefab();

            // Binding after the prefab loads connects the panel to the same data instance the
            // presenter writes to.
            mPanel.GetComponent<RuinerInfoPanel>().BindData(mViewData);
        }

        protected override void DoPopPause()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnload()
        {
        }
    }
}
