/*
 * Declares the mail module's two events, both raised with a MailService sender.
 */
using Assets.Src.Core.Framework;
using FF.Event;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MMail
{
    /// <summary>
    /// 本模块 事件体
    /// </summary>
    class MailEventGroup: EventGroup
    {
        //邮箱信息刷新
        public readonly Event<MailService, MailBoxType> OnMailBoxChanged;
        //收取邮件附件成功
        public readonly Event<MailService, string> OnMailGainAppendixSucc;

        public MailEventGroup()
        {
            // The readonly event fields can only be assigned in the constructor, so InitEvent
            // fills them here.
            this.InitEvent(out OnMailBoxChanged);
            this.InitEvent(out OnMailGainAppendixSucc);
        }
    }
}
