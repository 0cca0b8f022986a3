/*
 * Configures a module that binds only NotificationService; its pre-config, event, item model and
 * view hooks are empty, so it adds no IOC bindings, event groups or views of its own.
 */
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.System
{
    /// <summary>
    /// 尾模块: 在所有模块之后配置，放依赖各模块服务的服务
    /// </summary>
    class TailModule : BasicModule
    {
        public TailModule()
        {
        }

        protected override void DoPreConfig()
        {
        }

        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            // 本地通知: 游戏暂停时按各模块的计时安排通知
            helper.Bind<NotificationService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
        }
    }
}
