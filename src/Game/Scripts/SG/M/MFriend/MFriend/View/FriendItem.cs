/*
 * Binds one friend row of the friend panel to a FriendInfoViewData, so that the head icon, name
 * and both button labels follow the data. The IsSearchFriend flag is bound with BindUnActive to
 * the send-gift button and with BindActive to the add-friend button.
 */
using FF.Worker;
using UnityEngine;
using UnityEngine.UI;
using FF.Event;
using Assets.Src.SG.M.MFriend.View;

class FriendItem : MonoBehaviour
{
    [SerializeField]
    ItemGrid head;
    public Text Name;
    public Text addFriendBtnText, sendGiftBtnText;
    public Button sendGiftBtn, addFriendBtn;

    public void BindData(FriendInfoViewData vd)
    {
        gameObject.GetVisualElement().Data = vd;
        head.BindData(vd.HeadIcon);
        Name.BindText(vd.ShowName);
        addFriendBtnText.BindText(vd.AddFriendBtnText);
        sendGiftBtnText.BindText(vd.SendGiftBtnText);
        sendGiftBtn.gameObject.BindUnActive(vd.IsSearchFriend);
        sendGiftBtn.BindInteractable(vd.CanSendGift);
        addFriendBtn.gameObject.BindActive(vd.IsSearchFriend);

        // Both buttons carry the row's view data so that click handlers can read the player ID
        // from the clicked element.
        sendGiftBtn.gameObject.GetVisualElement().Data = vd;
        addFriendBtn.gameObject.GetVisualElement().Data = vd;
    }
}
