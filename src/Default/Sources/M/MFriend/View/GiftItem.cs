/*
 * Binds one gift row's icon, name, button label and button enabled state. It then attaches the
 * view data to both the button and the row, so either element can hand the gift back.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using FF.Event.Observable;
using Assets.Src.SG.M.MFriend.View;

class GiftItem : MonoBehaviour { 
	[UnityEngine.SerializeField] private ItemGrid head;
	public Text Name;
	public Text gainGiftBtnText;
	public Button gainGiftBtn;

	public void BindData(FriendGiftViewData vd){
		head.BindData(vd.HeadIcon);
		Name.BindText(vd.ShowName);
		gainGiftBtnText.BindText(vd.GainBtnText);
		gainGiftBtn.BindInteractable(vd.CanGainGift);
		// The button and the row carry the same data object, so a handler on either one reads the
		// same gift.
		gainGiftBtn.gameObject.GetVisualElement().Data = vd;
		gameObject.GetVisualElement().Data = vd;
	}
}
