/*
 * Loads the loading panel prefab into the view container and binds it to LoadingViewData, so it
 * shows what LoadingPresenter writes. Otherwise it only shows the container without animation on
 * enter and hides it on exit.
 */
namespace Assets.Src.SG.M.MGameEntry.View {
   using FF.IOC.Injection;
   using FF.Worker;
   using global::System.Collections.Generic;
   using UnityEngine;
   using Assets.Src.Core.Framework;
   using Assets.Src.SG.System;
   using Assets.Src.SG.System.Visual;

   internal class LoadingView : BasicView<LoadingPresenter> {

      [Inject(false)]
      private LoadingViewData mViewData;

      public LoadingView() {

      }
      #region
      protected override IEnumerator<Yieldable> DoLoad(object[] args) {
         ResGhost ghost = NewResGhost();
         yield return ResService.LoadPrefab("gameentry/prefab/loadingpanel", "LoadingPanel", ghost, Container, true);
         {
            // The component is read from the ghost that LoadPrefab filled, so this must come after
            // that yield returns.
            LoadingPanel loadingPanel = ghost.AsPrefab().GetComponent<LoadingPanel>();
            loadingPanel.BindData(mViewData);
            yield return null;
         }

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
