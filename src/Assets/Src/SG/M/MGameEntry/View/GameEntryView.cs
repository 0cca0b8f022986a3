/*
 * Loads the game entry panel prefab into the container and binds it to GameEntryViewData. Clicks
 * on EnterButton and SelectEntryButton become GameEntryPresenter.EnterGame and SelectEntry.
 * Entering shows the container with no appear animation and exiting hides it; pause, continue and
 * unload do nothing.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MGameEntry.View {

   using Assets.Src.Core.Framework;
   using Assets.Src.SG.System;

   internal class GameEntryView : BasicView<GameEntryPresenter> {

      [Inject(false)]
      private GameEntryViewData mViewData;

      private GameEntryPanel gameEntryPanel;

      public GameEntryView() {

      }
      #region
     
      protected override IEnumerator<Yieldable> DoLoad(object[] args) {
         ResGhost ghost = NewResGhost();
         yield return ResService.LoadPrefab("gameentry/prefab/gameentrypanel", "GameEntryPanel", ghost, Container, true);

         gameEntryPanel = ghost.AsPrefab().GetComponent<GameEntryPanel>();
         gameEntryPanel.BindData(mViewData);

         // Handlers receive every click in this view. The filter passes only the element whose
         // ElementName matches, so these strings must match the element names in the prefab.
         UIEvent.onClick.AddHandler(() => { Presenter.EnterGame(); }).Filter((UIVisualElement source, PointerEventData data) => {
            return source.ElementName == "EnterButton";
         });

         UIEvent.onClick.AddHandler(() => { Presenter.SelectEntry(); }).Filter((UIVisualElement source, PointerEventData data) => {
            return source.ElementName == "SelectEntryButton";
         });
      }

      protected override void DoContinue() {

      }

      protected override IEnumerator<Yieldable> DoEnter(object[] args) {
         yield return Container.Appear(AppearType.NONE);
      }

      protected override IEnumerator<Yieldable> DoExit() {
         yield return Container.Disappear();
      }

      protected override void DoPause() {

      }

      protected override void DoUnload() {

      }


      #endregion
   }
}
