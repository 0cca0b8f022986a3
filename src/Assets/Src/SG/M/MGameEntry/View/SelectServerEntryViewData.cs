/*
 * Turns a GameEntry into the title and localized state text of one server list item.
 */
using FF.Event.Observable;

namespace Assets.Src.SG.M.MGameEntry.View {
   using Assets.Src.SG.System;
   using Assets.Src.Core.External;
   using Core.Common;

   internal class SelectServerEntryViewData : BasicPanelViewData {
      public readonly string KEY = "SELECT_SERVER_";
      public SelectServerEntryViewData() {

      }
      #region
      protected override void Init() {
         // base.Init runs first because Update writes Title, which comes from BasicPanelViewData.
         base.Init();
         Entry = this.NewVal<GameEntry>(null);
         StateStr = this.NewVal<string>(string.Empty);
      }

      public ObsVal<GameEntry> Entry { get; private set; }
      public ObsVal<string> StateStr { get; private set; }

      public void Update(GameEntry entry) {
         Entry.Value = entry;
         if (entry.IsNotNull()) {
            Title.Value = entry.Name;
            if (entry.State == EntryState.ONLINE) {
               // For online entries, the localization key is KEY, then the state name, an
               // underscore and the online name; names A and B give SELECT_SERVER_A_B. Other
               // states use KEY plus the state name only. A null entry clears both texts.
               StateStr.Value = (string)Local.Ins[KEY.Append(entry.State.GetName()).Append("_").Append(entry.Online.GetName())];
            } else {
               StateStr.Value = (string)Local.Ins[KEY.Append(entry.State.GetName())];
            }
         } else {
            Title.Value = string.Empty;
            StateStr.Value = string.Empty;
         }
      }
      #endregion
   }

}
