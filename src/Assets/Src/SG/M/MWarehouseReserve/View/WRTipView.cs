/*
 * Implements the warehouse resource tip popup. DoPopLoad loads the WRTipPanel prefab into
 * Container and binds it to the injected WRTipViewData. Pause and continue hide and show that
 * instance, while enter and exit run Container's appear and disappear.
 */
using Assets.Src.SG.System;
using UnityEngine;
using FF.Worker;
using FF.IOC.Injection;
using System.Collections.Generic;
using System.Collections;
using Assets.Src.SG.System.Visual;

namespace Assets.Src.SG.M.MWarehouseReserve.View
{
    class WRTipView : BasicPopView<WRTipPresenter>
    {
        [Inject(false)] private WRTipViewData mViewData;
        /// <summary>
        /// This is set only in DoPopLoad. The pause and continue hooks rely on the load having run
        /// first.
        /// </summary>
        private GameObject mWarehouseResourceTip;

        protected override void DoPopContinue()
        {
            mWarehouseResourceTip.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnter(params object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoPopLoad(params object[] args)
        {
            var ghost = NewResGhost();
            yield return ResService.LoadPrefab("warehousereserve/prefab/wrtippanel",
                "WRTipPanel", ghost, Container, true);
            // The instance is kept so that pause and continue can toggle it without reloading.
            this.mWarehouseResourceTip = ghost.AsPrefab();
            this.mWarehouseResourceTip.GetComponent<WRTipPanel>()
                .BindData(mViewData);
        }

        protected override void DoPopPause()
        {
            mWarehouseResourceTip.SetActive(false);
        }

        protected override void DoUnload()
        {

        }
    }
}
