/*
 * Runs a pop-up for entering a gift card. On load it fetches the panel prefab into the container,
 * binds it to the injected view data, and registers click handlers that either close the view or
 * ask the presenter to use the card. Pausing hides the loaded panel and continuing shows it again,
 * so both depend on the load having already set mPanel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MOptions.Domain;
using Assets.Src.SG.M.MOptions.View;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;

using FF.Event;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MOptions.View.UseGiftCard {
    class UseGiftCardView : BasicPopView<UseGiftCardPresenter> {

        [Inject(false)]
        UseGiftCardViewData mViewData;
        private GameObject mPanel;
        protected override void DoPopContinue ()
        {
            mPanel.SetActive(true);
        }



        protected override IEnumerator<Yieldable> DoEnter (object[] args)
        {
            yield return Container.Appear (AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit ()
        {
            yield return Container.Disappear ();
        }

        protected override IEnumerator<Yieldable> DoPopLoad (object[] args)
        {
            var reObj = NewResGhost ();
            yield return ResService.LoadPrefab ("options/prefab/usegiftcardpanel", "UseGiftCardPanel", reObj, Container, true);
            mPanel = reObj.AsPrefab ();

            var viewComponent = mPanel.GetComponent<UseGiftCardPanel>();

            viewComponent.BindData(mViewData);

            // Handlers are matched by the clicked element's name, so the prefab's buttons must be
            // named CloseBtn and UseGiftBtn for these handlers to fire.
            UIEvent.onClick.AddHandler(delegate { Close(); }).Filter(delegate(UIVisualElement catcher) { return catcher.ElementName == "CloseBtn"; });

            UIEvent.onClick.AddHandler(delegate {Presenter.UseGifCard(); }).Filter(delegate(UIVisualElement catcher) { return catcher.ElementName == "UseGiftBtn"; });
            
        }
        protected override void DoPopPause ()
        {
            mPanel.SetActive (false);
        }
        protected override void DoUnload ()
        {
        }
    }
}
