/*
 * Adds one tab to the tabbar for each comma-separated entry of a localized string, in the order
 * the entries appear.
 */
using Assets.Src.SG.M.MCommon.SelectPlayer;

namespace Assets.Src.SG.M.MMail.View.SelectReceiver
{
    class MailSelectReceiverViewData : CommonSelectPlayerViewData
    {
        protected override void InitTabBar()
        {
            CommonExtensions.GetLan("MAIL_SELECT_RECEIVER_VIEW_TAB_BAR_LIST").SplitByChar(',').Stream().ForEach(tab => Tabbar.AddTab(tab));
        }
    }
}
