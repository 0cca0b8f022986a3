/*
 * Binds the same data to both the own-message and the other-message layout; IsMyChat decides which
 * of the two is active.
 */
using UnityEngine;
using Assets.Src.SG.M.MChat.View;



class ChatItemPanel : MonoBehaviour
{
    public ChatDetailPanel otherChat;

    public ChatDetailPanel myChat;

    public void BindData(ChatInfoViewData vd)
    {
        otherChat.gameObject.BindUnActive(vd.IsMyChat);
        myChat.gameObject.BindActive(vd.IsMyChat);

        otherChat.BindData(vd);
        myChat.BindData(vd);
    }
}
