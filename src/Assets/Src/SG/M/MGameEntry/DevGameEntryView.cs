/*
 * Loads the development entry panel prefab into the view container, binds it to the shared view
 * data and routes button clicks to the presenter. The other lifecycle steps only animate the
 * container or hide the panel. The presenter reads and writes the same DevGameEntryViewData
 * instance, so values edited on the panel are what EnterGame sends.
 */
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MGameEntry {

   using UnityEngine;
   using Assets.Src.Core.Framework;
   using Assets.Src.SG.System;

   internal class DevGameEntryView : BasicView<DevGameEntryPresenter>  {

      [Inject(false)]
      private DevGameEntryViewData mViewData;

      private DevGameEntryPanel gameEntryPanel;

      public DevGameEntryView() {

      }
      #region
      protected override IEnumerator<Yieldable> DoLoad(object[] args) {
         ResGhost ghost = NewResGhost();
         yield return ResService.LoadPrefab("gameentry/prefab/devgameentrypanel", "DevGameEntryPanel", ghost, Container, true);

         gameEntryPanel = ghost.AsPrefab().GetComponent<DevGameEntryPanel>();
         gameEntryPanel.BindData(mViewData);

         // Each handler sees every click in this view, and the filter keeps only the element with
         // that name. CreateRoleButton enters the game and NewAccountButton replaces the account.
         // Renaming an element in the prefab leaves its handler without effect.
         UIEvent.onClick.AddHandler(() => { Presenter.EnterGame(); }).Filter((UIVisualElement source, UnityEngine.EventSystems.PointerEventData data) => {
            return source.ElementName == "CreateRoleButton";
         });

         UIEvent.onClick.AddHandler(() => { Presenter.NewAccount(); }).Filter((UIVisualElement source, UnityEngine.EventSystems.PointerEventData data) => {
            return source.ElementName == "NewAccountButton";
         });
      }

      protected override void DoUnload() {

      }

      protected override IEnumerator<Yieldable> DoEnter(object[] args) {
         yield return Container.Appear(AppearType.SHIFT_IN_FROM_BOTTOM);
      }

      protected override IEnumerator<Yieldable> DoExit() {
         yield return Container.Disappear();
      }

      protected override void DoPause() {
         // Hides the panel's GameObject while the view is paused.
         gameEntryPanel.gameObject.SetActive(false);
      }

      protected override void DoContinue() {

      }
      #endregion

   }
}
