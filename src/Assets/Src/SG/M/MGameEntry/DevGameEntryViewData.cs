/*
 * Observable fields behind the development entry panel: host, port and account as strings, plus
 * two guide flags. Init creates them all with empty or false values, and
 * DevGameEntryPresenter.OnViewLoad fills them in later.
 */
using FF.Event.Observable;

namespace Assets.Src.SG.M.MGameEntry {

   using Assets.Src.Core.Framework;

   internal class DevGameEntryViewData : ViewData {

      public DevGameEntryViewData() {

      }
      #region
      public ObsVal<string> Host { get; private set; }
      public ObsVal<string> Port { get; private set; }
      public ObsVal<string> Account { get; private set; }
      public ObsVal<bool> GuideDisabled { get; private set; }
      public ObsVal<bool> AutoGuide { get; private set; }

      protected override void Init() {
         Host = this.NewVal<string>(string.Empty);
         Port = this.NewVal<string>(string.Empty);
         Account = new ObsVal<string>(string.Empty);
         GuideDisabled = this.NewVal<bool>(false);
         AutoGuide = this.NewVal<bool>(false);
      }
      #endregion
   }
}
