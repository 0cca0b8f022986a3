/*
 * Holds one observable entry name, empty until GameEntryPresenter writes it, which the bound
 * GameEntryPanel displays.
 */
using FF.Event.Observable;

namespace Assets.Src.SG.M.MGameEntry.View {

   using Assets.Src.Core.Framework;

   internal class GameEntryViewData : ViewData {

      public GameEntryViewData() {

      }
      #region
      public ObsVal<string> EntryName { get; private set; }

      protected override void Init() {
         EntryName = this.NewVal<string>(string.Empty);
      }
      #endregion

   }
}
