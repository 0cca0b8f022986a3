/*
 * Registers the chat and mail text module. Config rows named TextContentModel are bound to the
 * TextContentModel class, and TextContentService is bound as the module's service. No events or
 * views are configured.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MTextContent.Domain;

namespace Assets.Src.SG.M.MTextContent
{
    /// <summary>
    /// 聊天文字内容模块
    /// </summary>
    class TextContentModule : BasicModule
    {
        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
        }
        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            helper.Bind("TextContentModel").To<TextContentModel>();
        }
        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<TextContentService>();
        }
        protected override void DoConfigView(ViewBindHelper helper)
        {
        }
        protected override void DoPreConfig()
        {
        }
    }
}
