/*
 * Panel view for another player's troop formation. It loads the prefab into its container, binds
 * it to the injected data and routes confirm clicks to the presenter. The panel title is the
 * data's Title observable. Pause and continue hide and show the panel, and enter and exit play the
 * container's transitions.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MTroop.View;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;
using UnityEngine;
using Assets.Src.SG.System.Visual;

namespace Assets.Src.SG.M.MCommon.OtherForm
{
    class OtherPlayerFormView : BasicPanelView<OtherPlayerFormPresenter>
    {
        [Inject]
        private OtherPlayerFormViewData mViewData;

        private GameObject mPanel;

        protected override ObsVal<string> PanelTitle {
            get {
                return mViewData.Title;
            }
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            var mGhost = NewResGhost();
            yield return ResService.LoadPrefab("common/prefab/otherplayerformpanel", "OtherPlayerFormPanel", mGhost, Container);
            mPanel = mGhost.AsPrefab();
            mPanel.GetComponent<OtherPlayerFormPanel>().BindData(mViewData);

            // The filter keeps only clicks from the element named ConfirmBtn, so other elements'
            // clicks never reach OnBtn.
            UIEvent.onClick.AddHandler(() => Presenter.OnBtn()).Filter((e) =>
            {
                return e.ElementName == "ConfirmBtn";
            });
        }

        protected override void DoContinuePanel()
        {
            mPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override void DoPausePanel()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {
        }
    }
}
