/*
 * Popup shell for the gain-general panel. DoPopLoad loads the panel prefab into Container and
 * binds its CommonGainGeneralPanel component to the injected view data, which the presenter fills.
 * DoPopPause and DoPopContinue hide and show that panel, while DoEnter and DoExit run the
 * container's appear and disappear. Pause and continue rely on DoPopLoad having set mPanel.
 */
using System.Collections.Generic;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MCommon.GainGeneral.View
{
    class CommonGainGeneralView : BasicPopView<CommonGainGeneralPresenter>
    {
        [Inject]
        CommonGainGeneralViewData mViewData;

        private GameObject mPanel;

        public CommonGainGeneralView()
        {

        }

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            var ghost = NewResGhost();
            yield return ResService.LoadPrefab("common/prefab/commongaingeneralpanel", "CommonGainGeneralPanel", ghost, Container);

            mPanel = ghost.AsPrefab();

            mPanel.GetComponent<CommonGainGeneralPanel>().BindData(mViewData);
        }

        protected override void DoPopContinue()
        {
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

        protected override void DoPopPause()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnload()
        {

        }
    }
}
