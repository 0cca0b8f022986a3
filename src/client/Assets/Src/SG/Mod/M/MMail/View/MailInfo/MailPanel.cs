/*
 * Main mail list panel. BindData clones the tabbar template into the panel, binds its tabs and the
 * prompt types named in a localized list, and fills the scroll list with MailItem rows. It binds
 * the total and unread counts and shows either the read-all or the gain-all button. It also sets
 * fixed localized button labels.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MMail.View;
using Assets.Src.SG.M.MMail.View.AwardMail;

class MailPanel : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject tabbar;
    public ScrollViewPanel scrollPanel;
    public UnityEngine.UI.Text totalNum;
    public UnityEngine.UI.Text unreadNum;
    [UnityEngine.SerializeField]
    UnityEngine.UI.Text readAllBtnText;
    [UnityEngine.SerializeField]
    UnityEngine.UI.Text friendBtnText;
    [UnityEngine.SerializeField]
    UnityEngine.UI.Text gainAllBtnText;

    [UnityEngine.SerializeField]
    UnityEngine.UI.Button readAllBtn;
    [UnityEngine.SerializeField]
    UnityEngine.UI.Button gainAllBtn;

    public void BindData(MailViewData vd)
    {
        // The local variable shadows the template field. The clone is added to this panel, moved
        // to the top and positioned, and the template is left untouched.
        var tabbar = this.tabbar.Clone().AddTo(gameObject, true).ToTop().GetComponent<TabbarPanel>().SetClonePos();
        tabbar.BindData(vd.Tabbar);
        // The localized comma-separated list is parsed into FuncPromptType values that mark tabs
        // with prompts.
        tabbar.UpdatePromptTypeList(CommonExtensions.GetLan("MAIL_VIEW_FUNC_PROMPT_TYPE_LIST").ToEnums<FuncPromptType>(',').Stream().ToList(), null);

        scrollPanel.BindData<MailInfoViewData>(vd.MailListVD.DataList, (obj, mailVD) =>
        {
            obj.GetComponent<MailItem>().BindData(mailVD);
        });
        totalNum.BindText(vd.TotalNum); unreadNum.BindText(vd.UnreadNum);
        // Both buttons follow ShowGainAllBtn in opposite ways, so exactly one of them is visible.
        readAllBtn.BindUnActive(vd.ShowGainAllBtn);
        gainAllBtn.BindActive(vd.ShowGainAllBtn);
        // These labels are set once rather than bound, so they do not follow later language
        // changes.
        readAllBtnText.text = CommonExtensions.GetLan("COMMON_ALL_READ_BTN");
        friendBtnText.text = CommonExtensions.GetLan("COMMON_FRIEND_LIST_OPEN_BTN_TEXT");
        gainAllBtnText.text = CommonExtensions.GetLan("COMMON_ALL_REWARD_BTN_TEXT");
    }
}
