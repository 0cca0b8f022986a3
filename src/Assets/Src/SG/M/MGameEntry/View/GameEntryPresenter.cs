/*
 * Shows the name of the currently selected game entry and forwards two actions. The enter action
 * is the Action passed as the first load argument; selecting an entry opens the server picker
 * through ViewFacade. While the view is active, it listens for entry changes on AuthEventGroup and
 * rewrites the name from AuthService.
 */
namespace Assets.Src.SG.M.MGameEntry.View {

   using FF.IOC.Injection;
   using Assets.Src.Core.Framework;
   using Assets.Src.SG.System;
   using Assets.Src.Core.External;
   using global::System;
   using Assets.Src.SG.M.MCommon;
   using Assets.Src.Core;

   internal class GameEntryPresenter : Presenter {

      private Action mEnterFunc;

      [Inject(false)]
      private AuthService mAuthService;
      [Inject(false)]
      private GameEntryViewData mVD;
      [Inject(false)]
      private AuthEventGroup mAEG;
      public GameEntryPresenter() {

      }
      #region
      public override void OnViewLoaded(object[] args) {
         mEnterFunc = (Action)args[0];
         GameEntry entry = mAuthService.GameEntry;
         mVD.EntryName.Value = entry.Name;
         // An entry in maintenance gets one blank and the text GetLan returns for
         // SELECT_SERVER_MAINTAIN after its name. OnGameEntryChanged writes only the plain name.
         if (entry.State == Core.External.EntryState.MAINTAIN) {
            mVD.EntryName.Value = entry.Name.AppendBlank(1).Append("SELECT_SERVER_MAINTAIN".GetLan());
         }
      }

      public void EnterGame() {
         mEnterFunc();
      }

      public void SelectEntry() {
         ViewFacade.OpenSelectServer();
      }

      public override void OnViewActivated() {
         base.OnViewActivated();
         // The handler is added on activation and removed on deactivation, so each activation
         // holds exactly one subscription.
         mAEG.onGameEntryChanged.AddHandler(OnGameEntryChanged);
      }

      public override void OnViewDeactivate() {
         base.OnViewDeactivate();
         mAEG.onGameEntryChanged.RemoveHandler(OnGameEntryChanged);
      }

      private void OnGameEntryChanged() {
         GameEntry entry = mAuthService.GameEntry;
         mVD.EntryName.Value = entry.Name;
      }
      #endregion
   }
}
