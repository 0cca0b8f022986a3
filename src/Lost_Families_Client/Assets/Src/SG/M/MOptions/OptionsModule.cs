/*
 * Registers the options module with the framework. It binds its event group, its single service,
 * and the item-model name HeadModel to the HeadModel class that OptionsService requests from
 * ItemService. It also binds five view codes, each to a view, a presenter and a view-data type.
 * OPTIONS, GAME_SETTINGS and HEAD_SETTINGS are bound as UI_CONTENT views. CONTACT and
 * USE_GIFT_CARD are bound as UI_POP popups. The view-code strings are the keys other code uses to
 * open these screens.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MOptions.Domain;
using Assets.Src.SG.M.MOptions.View;
using Assets.Src.SG.M.MOptions.View.Contact;
using Assets.Src.SG.M.MOptions.View.GameSettings;
using Assets.Src.SG.M.MOptions.View.HeadSettings;
using Assets.Src.SG.M.MOptions.View.UseGiftCard;

namespace Assets.Src.SG.M.MOptions
{
    internal class OptionsModule : BasicModule
    {
        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<OptionsEventGroup>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            // The string key must match the name under which head item models are stored for this
            // binding to apply.
            helper.Bind("HeadModel").To<HeadModel>();
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<OptionsService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            helper.BindViewCode("OPTIONS")
                .To<OptionsView, OptionsPresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<OptionsViewData>();

            helper.BindViewCode("GAME_SETTINGS")
                .To<GameSettingsView, GameSettingsPresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<GameSettingsViewData>();

            helper.BindViewCode("HEAD_SETTINGS")
                .To<HeadSettingsView, HeadSettingsPresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<HeadSettingsViewData>();

            helper.BindViewCode("CONTACT")
                .To<OptionsContactView, OptionsContactPresenter>()
                .ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<OptionsContactViewData>();

            helper.BindViewCode("USE_GIFT_CARD")
                .To<UseGiftCardView, UseGiftCardPresenter>()
                .ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<UseGiftCardViewData>();
        }

        protected override void DoPreConfig()
        {
        }
    }
}
