/*
 * Two observable values for the token panel: whether the platform token is ready, and the text
 * shown while not logged in. PFTokenPresenter refreshes both.
 */
using FF.Event.Observable;

namespace Assets.Src.SG.M.MGameEntry.View {
   using Assets.Src.Core.Framework;

   internal class PFTokenViewData : ViewData {

      public PFTokenViewData() {

      }
      #region

      public ObsVal<bool> Logined { get; private set; }
      public ObsVal<string> NoLoginText { get; private set; }

      protected override void Init() {
         Logined = this.NewVal<bool>(false);
         NoLoginText = this.NewVal<string>(string.Empty);
      }
      #endregion
   }
}
