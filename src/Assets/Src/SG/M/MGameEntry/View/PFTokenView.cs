/*
 * Loads the platform token panel prefab into the container, binds it to PFTokenViewData and sends
 * LoginButton clicks to PFTokenPresenter.ChannelLogin. On enter the container slides in from the
 * bottom. Exit returns at once without calling Disappear.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MGameEntry.View {

   using Assets.Src.Core.Framework;
   using Assets.Src.SG.System;

   internal class PFTokenView : BasicView<PFTokenPresenter> {

      [Inject(false)]
      private PFTokenViewData mViewData;

      private PFTokenPanel pfTokenPanel;

      public PFTokenView() {

      }
      #region

      protected override IEnumerator<Yieldable> DoLoad(object[] args) {
         ResGhost ghost = NewResGhost();
         yield return ResService.LoadPrefab("gameentry/prefab/pftokenpanel", "PFTokenPanel", ghost, Container, true);

         pfTokenPanel = ghost.AsPrefab().GetComponent<PFTokenPanel>();
         pfTokenPanel.BindData(mViewData);

         // The filter passes only clicks on the element named LoginButton. If the name does not
         // match the prefab, the button does nothing.
         UIEvent.onClick.AddHandler(() => { Presenter.ChannelLogin(); }).Filter((UIVisualElement source, PointerEventData data) => {
            return source.ElementName == "LoginButton";
         });
      }

      protected override IEnumerator<Yieldable> DoEnter(object[] args) {
         yield return Container.Appear(AppearType.SHIFT_IN_FROM_BOTTOM);
      }

      protected override IEnumerator<Yieldable> DoExit() {
         yield break;
      }

      protected override void DoPause() {

      }

      protected override void DoContinue() {

      }

      protected override void DoUnload() {

      }


      #endregion

   }
}
