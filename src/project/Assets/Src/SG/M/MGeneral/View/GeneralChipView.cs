/*
 * Popup view for a general's chips. It loads the chip panel prefab into its container and has the
 * presenter fill the shared view data from the first two load arguments. It then binds the panel
 * to that data and routes button clicks by element name. Pausing and continuing the popup hide and
 * show the loaded panel, while entering and exiting play the container's appear and disappear.
 */
using System.Collections.Generic;
using System.Collections;

using UnityEngine;
using UnityEngine.EventSystems;
using FF.Worker;
using FF.IOC;
using FF.IOC.Injection;
using Assets.Src.SG;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MGeneral.View;
using UnityEngine.UI;


namespace Assets.Src.SG.M.MGeneral.View
{
    class GeneralChipView : BasicPopView<GeneralChipPresenter>
    {
        [Inject(false)]
        GeneralChipViewData mGCVD;
        /// <summary>
        /// Set only after the prefab loads in DoPopLoad; the pause and continue overrides toggle
        /// it.
        /// </summary>
        GameObject generalChipPanel;


        protected override void DoPopContinue()
        {
            generalChipPanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            generalChipPanel.SetActive(false);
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
            ResGhost ghost = NewResGhost();
            // Loading yields until the prefab exists under Container, after which the ghost gives
            // the instantiated object.
            yield return ResService.LoadPrefab("general/prefab/generalchippanel", "GeneralChipPanel", ghost, Container, true);
            generalChipPanel = ghost.AsPrefab();

            // args[0] must be an int item ID and args[1] a bool upgrade flag, or the casts throw;
            // the data is filled before BindData runs.
            Presenter.UpdateInfo((int)args[0], (bool)args[1]);
            GeneralChipPanel panel = generalChipPanel.GetComponent<GeneralChipPanel>();
            panel.BindData(mGCVD);
            // All four handlers share one onClick event, and each Filter lets a handler run only
            // for the element with the matching name.
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
                {
                    Presenter.HuntGeneral();
                    // Hunting hands off to the general box and closes this popup, unlike the
                    // transfer buttons.
                    Close();
                }).Filter((UIVisualElement catcher) => { return catcher.ElementName == "HuntBtn"; });
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
                {
                    // TenBtn and OneBtn compose 10 or 1 chips without closing the popup.
                    Presenter.Transfer(10);
                }).Filter((UIVisualElement catcher) => { return catcher.ElementName ==  "TenBtn"; });
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
                {
                    Presenter.Transfer(1);
                }).Filter((UIVisualElement catcher) => { return catcher.ElementName == "OneBtn"; });
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Close();
            }).Filter((UIVisualElement catcher) => { return catcher.ElementName == "CloseBtn"; });
        }

        protected override void DoUnload()
        {
        }
    }
}
