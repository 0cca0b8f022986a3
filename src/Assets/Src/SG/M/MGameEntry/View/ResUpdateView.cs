/*
 * Builds the resource update screen from a clone of SGGame.Ins.ResUpdatePanel rather than a loaded
 * prefab. It binds the clone to ResUpdateViewData and wires the OK button to ResUpdateService and
 * the Cancel button to quitting the application. The second load argument says whether
 * confirmation is needed. DoUnload returns the clone through Back() and clears the reference.
 */
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MGameEntry.View {

   using UnityEngine;
   using Assets.Src.Core.Framework;
   using Assets.Src.SG.System;


   internal class ResUpdateView : BasicView<ResUpdatePresenter> {

      [Inject(false)]
      private ResUpdateViewData mViewData;

      [Inject(false)]
      private ResUpdateService mRUS;

      private ResUpdatePanel mPanel;

      public ResUpdateView() {

      }
      #region
      protected override IEnumerator<Yieldable> DoLoad(object[] args) {
         mPanel = SGGame.Ins.ResUpdatePanel.Clone().GetComponent<ResUpdatePanel>();
         Container.AddChild(mPanel.gameObject);
         mPanel.BindData(mViewData);
         bool needConfirme = (bool)args[1];
         // When no confirmation is needed, Confirmed starts true; otherwise it starts false until
         // OK is pressed.
         mViewData.Confirmed.Value = !needConfirme;

         UIEvent.onClick.AddHandler(() => {
            // Confirmed is copied from the service after Confirm rather than set to true, so the
            // view shows whatever state the service reports.
            mRUS.Confirm();
            mViewData.Confirmed.Value = mRUS.Confirmed;
         }).Filter((SG.System.Visual.UIVisualElement e) => {
            return e.ElementName == "OK";
         });

         UIEvent.onClick.AddHandler(() => {
            Application.Quit();
         }).Filter((SG.System.Visual.UIVisualElement e) => {
            return e.ElementName == "Cancel";
         });

         yield return null;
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
         mPanel.gameObject.Back();
         mPanel = null;
      }
      #endregion
   }
}
