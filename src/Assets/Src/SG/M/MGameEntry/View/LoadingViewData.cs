/*
 * Wraps one ProgressBarViewData, created in Init as child data. LoadingPresenter sets its slider
 * value and description whenever progress changes.
 */
using Assets.Src.SG.M.MCommon.ProgressBar;

namespace Assets.Src.SG.M.MGameEntry.View {

   using Assets.Src.Core.Framework;

   internal class LoadingViewData : ViewData {

      public LoadingViewData() {

      }
      #region
      public ProgressBarViewData ProgressBar { get; private set; }

      protected override void Init() {
         ProgressBar = this.NewData<ProgressBarViewData>();
      }
      #endregion
   }
}
