/*
 * Registers the entry flow with the framework. It binds GameEntryEventGroup and maps five view
 * codes, each to a view class, its presenter and its view data type, all as UI_POP views. The item
 * model, service and pre-config steps add nothing.
 */
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MGameEntry {
   internal class GameEntryModule : BasicModule {

      public GameEntryModule() {

      }
      #region subclass impl
      protected override void DoConfigEvent(EventGroupBindHelper helper) {
         helper.Bind<GameEntryEventGroup>();
      }

      protected override void DoConfigItemModel(ItemModelBindHelper helper) {

      }

      protected override void DoConfigService(ServiceBindHelper helper) {

      }

      protected override void DoConfigView(ViewBindHelper helper) {
         // Each chain must name a view and presenter that match its view data type, because both
         // inject that type. The string code is the key this binding registers.
         helper.BindViewCode("DEV_GAME_ENTRY")
           .To<DevGameEntryView, DevGameEntryPresenter>()
           .ViewTypeTo(ViewType.UI_POP)
           .ViewDataWith<DevGameEntryViewData>();
         helper.BindViewCode("PFTOKEN")
            .To<View.PFTokenView, View.PFTokenPresenter>()
            .ViewTypeTo(ViewType.UI_POP)
            .ViewDataWith<View.PFTokenViewData>();
         helper.BindViewCode("LOADING")
            .To<View.LoadingView, View.LoadingPresenter>()
            .ViewTypeTo(ViewType.UI_POP)
            .ViewDataWith<View.LoadingViewData>();
         helper.BindViewCode("GAME_ENTRY")
            .To<View.GameEntryView, View.GameEntryPresenter>()
            .ViewTypeTo(ViewType.UI_POP)
            .ViewDataWith<View.GameEntryViewData>();
         helper.BindViewCode("SELECT_SERVER")
            .To<View.SelectServerView, View.SelectServerPresenter>()
            .ViewTypeTo(ViewType.UI_POP)
            .ViewDataWith<View.SelectServerViewData>();
      }

      protected override void DoPreConfig() {

      }
      #endregion
   }
}
