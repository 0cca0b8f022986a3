/*
 * Observable state for the resource update screen: a child progress bar and the progress and
 * confirmation messages that ResUpdatePresenter formats. It also holds the Confirmed flag that
 * ResUpdateView sets from its load argument and the OK button.
 */
using Assets.Src.SG.M.MCommon.ProgressBar;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MGameEntry.View {

   using Assets.Src.Core.Framework;

   internal class ResUpdateViewData : ViewData {

      public ResUpdateViewData() {

      }
      #region
      public ProgressBarViewData ProgressBar { get; private set; }

      public ObsVal<string> ProgressDesc { get; private set; }
      public ObsVal<bool> Confirmed { get; private set; }
      public ObsVal<string> ConfirmationDesc { get; private set; }

      protected override void Init() {
         ProgressBar = this.NewData<ProgressBarViewData>();
         ProgressDesc = this.NewVal<string>(string.Empty);
         Confirmed = this.NewVal<bool>(false);
         ConfirmationDesc = this.NewVal<string>(string.Empty);
      }
      #endregion


   }
}
