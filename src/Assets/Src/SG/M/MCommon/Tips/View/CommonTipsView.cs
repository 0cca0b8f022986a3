/*
 * Popup view for the item tips. On pop load it loads the tips prefab into the container, asks the
 * presenter to fill the view data from the two arguments, and binds the panel to that data. Pause
 * and continue hide and show the panel, and enter and exit play the container's appear and
 * disappear.
 */
using System.Collections.Generic;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MCommon.Tips.View
{
    /// <summary>
    /// 物品提示框(COMMON_TIPS), 点黑幕关闭
    /// </summary>
    class CommonTipsView : BasicPopView<CommonTipsPresenter>
    {
        [Inject(false)]
        private CommonTipsViewData mViewData;

        private GameObject mPanel;

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("common/prefab/tips/commontipspanel", "CommonTipsPanel", ghost, Container, true);
            mPanel = ghost.AsPrefab();
            // args must hold an int item ID followed by a long count, or the unboxing casts throw.
            Presenter.UpdateTips((int)args[0], (long)args[1]);
            mPanel.GetComponent<CommonTipsPanel>().BindData(mViewData);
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
