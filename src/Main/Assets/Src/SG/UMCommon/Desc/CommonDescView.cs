/*
 * Pop-up that shows one description string. DoPopLoad loads the CommonDescPanel prefab into the
 * container, copies args[0] into the injected view data and binds the panel to it. Enter and exit
 * animate the container, and pause and continue hide and show the panel.
 */
using global::System;
using global::System.Collections.Generic;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MCommon.Desc
{
    class CommonDescView : BasicPopView<CommonDescPresenter>
    {
        [Inject(false)]
        private CommonDescViewData mViewData;

        private UnityEngine.GameObject mPanel;

        public CommonDescView() : base()
        { 
        }

        protected override IEnumerator<FF.Worker.Yieldable> DoPopLoad(object[] args)
        {
            ResGhost mGhost = NewResGhost();
            yield return ResService.LoadPrefab("common/prefab/commondescpanel", "CommonDescPanel", mGhost, Container, true);
            mPanel = mGhost.AsPrefab();

            // args[0] must be a string. mPanel, set here, is also used by pause and continue, so
            // those depend on loading having finished.
            mViewData.Desc.Value = (string)args[0];
            mPanel.GetComponent<CommonDescPanel>().BindData(mViewData);
        }

        protected override void DoPopContinue()
        {
            mPanel.SetActive(true);
        }

        protected override IEnumerator<FF.Worker.Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear();
        }

        protected override IEnumerator<FF.Worker.Yieldable> DoExit()
        {
            yield return Container.Disappear();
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
