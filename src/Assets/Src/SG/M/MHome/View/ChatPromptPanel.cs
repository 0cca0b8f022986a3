/*
 * Binds a chat prompt widget to its view data, so the unread badge's visibility, the unread count
 * text and the latest message text each follow one ChatPromptViewData field.
 */
using Assets.Src.SG.M.MChat.View;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MHome.Domain;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;

class ChatPromptPanel : MonoBehaviour
{
    public Image numBg;
    public Text num;
    public SGText content;
    public void BindData(ChatPromptViewData vd)
    {

        // 未读数目
        numBg.gameObject.BindActive(vd.ShowUnreadNum);
        num.BindText(vd.UnreadNumStr);

        // 最新消息提示
        content.BindText(vd.PromptContent);
    }
}
