/*
 * Registers the chat feature with the framework. It binds the chat event group, a channel item
 * model, the chat service and two UI content views, each view paired with its presenter and view
 * data type.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MChat.Domain;
using Assets.Src.SG.M.MChat.View;
using Assets.Src.SG.M.MChat.View.Shield;

namespace Assets.Src.SG.M.MChat
{
    internal class ChatModule : BasicModule
    {
        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<ChatEventGroup>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            // The model is registered under the string key ChatChannelModel, so lookups must use
            // that exact name.
            helper.Bind("ChatChannelModel").To<ChatChannelModel>();
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<ChatService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            helper.BindViewCode("CHAT").To<ChatView, ChatPresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<ChatViewData>();

            helper.BindViewCode("SHIELD").To<ChatShieldView, ChatShieldPresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<ChatShieldViewData>();
        }

        /// <summary>
        /// No pre-configuration is needed.
        /// </summary>
        protected override void DoPreConfig()
        {
        }
    }
}
