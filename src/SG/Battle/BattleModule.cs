/*
 * Configures the battle module. It binds BattleEventGroup as the module's event group and
 * BattleService as its service. It maps three view codes to view and presenter pairs, each with a
 * display type and a view-data type. No item models are configured, and no pre-configuration is
 * done.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MBattle.View;

namespace Assets.Src.SG.M.MBattle
{
  /// <summary>
  /// 战斗模块
  /// </summary>
  internal class BattleModule : BasicModule 
  {
    protected override void DoConfigEvent(BasicModule.EventGroupBindHelper helper)
    {
      helper.Bind<BattleEventGroup>();
    }

    protected override void DoConfigItemModel(BasicModule.ItemModelBindHelper helper)
    {

    }

    protected override void DoConfigService(BasicModule.ServiceBindHelper helper)
    {
      helper.Bind<BattleService> ();
    }

      protected override void DoConfigView(BasicModule.ViewBindHelper helper)
      {
      // BATTLE and BATTLE_LOADING are shown as UI_CONTENT, while BATTLE_RESULT is shown as a
      // UI_POP layer above them.
      helper.BindViewCode("BATTLE").To<BattleView,BattlePresenter> ().ViewTypeTo (ViewType.UI_CONTENT).ViewDataWith<BattleViewData> ();
      helper.BindViewCode("BATTLE_RESULT").To<BattleResultView, BattleResultPresenter>().ViewTypeTo(ViewType.UI_POP).ViewDataWith<BattleResultViewData>();
      helper.BindViewCode("BATTLE_LOADING").To<BattleLoadingView,BattleLoadingPresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<BattleLoadingViewData>();
      }

      protected override void DoPreConfig()
      {
      }

  }
}
