/*
 * Binds the shielded-player count text and the scrolling list of shielded players, binding each
 * row's ChatShieldPlayerItem to its entry.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MChat.View.Shield;

class ChatShieldPanel : MonoBehaviour
{
    public ScrollViewPanel scrollPanel;

    public Text numText;

    public void BindData(ChatShieldViewData vd)
    {
        numText.BindText(vd.NumStr);
        scrollPanel.BindData<ChatShieldPlayerViewData>(vd.PlayerList.DataList, UpdatePlayer);
    }

    void UpdatePlayer(GameObject obj, object vd)
    {
        // The cast assumes every list entry is a ChatShieldPlayerViewData.
        obj.GetComponent<ChatShieldPlayerItem>().BindData((ChatShieldPlayerViewData)vd);
    }
}
