/*
 * Pop-up that loads the description prefab into its container, sets the text from the first open
 * argument and binds it. Pausing hides the panel and continuing shows it, with appear and
 * disappear animations on enter and exit.
 */
using System.Collections.Generic;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MCommon.SelfAdaptionDesc.View
{
    /// <summary>
    /// 自适应大小的说明框(COMMON_SA_DESC), 点黑幕关闭
    /// </summary>
    class CommonSADescView : BasicPopView<CommonSADescPresenter>
    {
        [Inject(false)]
        private CommonSADescVD mViewData;

        private GameObject mPanel;

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("common/prefab/commonsadescpanel", "CommonSADescPanel", ghost, Container, true);
            mPanel = ghost.AsPrefab();
            // args[0] must be a string. The text is set before binding, so the panel shows it from
            // the first bind.
            Presenter.UpdateDesc((string)args[0]);
            mPanel.GetComponent<CommonSADescPanel>().BindData(mViewData);
        }

        protected override void DoPopContinue()
        {
            mPanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            mPanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override void DoUnload()
        {
        }
    }
}
