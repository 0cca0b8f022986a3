/*
 * Registers the mail feature with the framework. It binds MailService, the mail event group, and
 * the six view codes, each paired with its view, presenter, layer type and view data class. The
 * item-model and pre-config hooks are left empty, so this module adds nothing to either.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MMail.View;
using Assets.Src.SG.M.MMail.View.AwardMail;
using Assets.Src.SG.M.MMail.View.ReadMail;
using Assets.Src.SG.M.MMail.View.SelectReceiver;
using Assets.Src.SG.M.MMail.View.WriteMail;
using Assets.Src.SG.M.MCommon.SelectPlayer;

namespace Assets.Src.SG.M.MMail
{
    /// <summary>
    /// 邮箱模块
    /// </summary>
    class MailModule : BasicModule
    {
        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<MailService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            // UI_CONTENT is used for the full mail screens: inbox, read, write and award mail.
            helper.BindViewCode(SGViewFacade.MAIL).To<MailView, MailPresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<MailViewData>();

            helper.BindViewCode(SGViewFacade.COMMON_MAIL).To<MailReadView, MailReadPresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<MailReadViewData>();

            helper.BindViewCode(SGViewFacade.WRITE_MAIL).To<MailWriteView, MailWritePresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<MailWriteViewData>();

            // The two pickers, receiver and fighter, open as UI_POP layers over a mail screen.
            helper.BindViewCode(SGViewFacade.SELECT_MAIL_RECEIVER).To<MailSelectReceiverView, MailSelectReceiverPresenter>()
                .ViewTypeTo(ViewType.UI_POP).ViewDataWith<MailSelectReceiverViewData>();

            // Fighter selection reuses the common select-player view and presenter under a
            // mail-specific view code.
            helper.BindViewCode(SGViewFacade.SELECT_MAIL_FIGHTER).To<CommonSelectPlayerView, CommonSelectPlayerPresenter>()
                .ViewTypeTo(ViewType.UI_POP).ViewDataWith<CommonSelectPlayerViewData>();

            helper.BindViewCode(SGViewFacade.AWARD_MAIL).To<MailAwardView, MailAwardPresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<MailAwardViewData>();
        }

        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<MailEventGroup>();
        }

        protected override void DoPreConfig()
        {
        }
    }
}
