/*
 * Popup view for the contact panel. DoPopLoad loads the ContactPanel prefab into Container and
 * binds it to the injected view data. Enter and exit play the container's appear and disappear.
 * Pause and continue hide and show the loaded panel, so they depend on DoPopLoad having assigned
 * contactPanel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Unity;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.Core.Common;

using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MOptions.View.Contact
{
    internal class OptionsContactView : BasicPopView<OptionsContactPresenter>
    {
        [Inject(false)]
        private OptionsContactViewData mOptionsContactViewData;

        private GameObject contactPanel;

        protected override void DoPopContinue()
        {
            contactPanel.SetActive(true);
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
            // The prefab is tracked by a new ResGhost and placed under Container.
            yield return ResService.LoadPrefab("options/prefab/contactpanel", "ContactPanel", ghost, Container, true);
            contactPanel = ghost.AsPrefab();
            // The panel takes the same OptionsContactViewData instance that the presenter writes
            // DescText into.
            contactPanel.GetComponent<OptionsContactPanel>().BindData(mOptionsContactViewData);
        }

        protected override void DoPopPause()
        {
            contactPanel.SetActive(false);
        }

        protected override void DoUnload()
        {
           
        }

    }
}
