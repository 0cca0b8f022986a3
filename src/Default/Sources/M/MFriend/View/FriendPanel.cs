/*
 * Binds a friend view's data to its UI. It clones a tab bar template into this panel, toggles the
 * content objects, and fills the friend and gift lists through per-row callbacks. It then hands
 * the mark data to a MarkPanel and binds the counters, one-button labels and search field to
 * observable values. Each row callback casts the untyped row data to the expected view data type,
 * so a row holding another type fails at the cast.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using FF.Event.Observable;
using Assets.Src.SG.M.MFriend.View;
using Assets.Src.SG.M.MPlayer.View;
using FF.IOC.Injection;
using FF.IOC;
using Assets.Src.SG.M.MChat.View;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MChat.Domain;
using FF.Event;
using Assets.Src.SG.M.MCommon.Base;

class FriendPanel : MonoBehaviour { 
	public GameObject tabbar;
	public List<GameObject> goList;
	public ListPanel friendList;
	public ListPanel giftList;
	public MarkPanel markPanel;
	public Text friendNum;
	public Text giftNum;
	public Text oneBtnSendGiftText;
	public Text oneBtnGainGiftText;
	public InputField input;

	public void BindData(FriendViewData vd){
		// The tab bar is a fresh clone of the template object, parented under this panel and moved
		// to the top, rather than the template itself.
		TabbarPanel tabbarPanel = tabbar.Clone().AddTo(gameObject, true).ToTop().GetComponent<TabbarPanel>();
		tabbarPanel.SetClonePos();
		tabbarPanel.BindData(vd.Tabbar);
		goList.BindAllActive(vd.ContentVisible);
		friendList.BindData(vd.FriendList.DataList, UpdateFriendItem);
		giftList.BindData(vd.GiftList.DataList, UpdateGiftItem);
		markPanel.BindData(vd.MarkVD);
		friendNum.BindText(vd.FriendNumText);
		giftNum.BindText(vd.GiftNumText);
		oneBtnGainGiftText.BindText(vd.OneBtnGainText);
		oneBtnSendGiftText.BindText(vd.OneBtnSendText);
		input.BindText(vd.SearchInput, true);

		// The prompt types come from the comma-separated value looked up for this key, parsed into
		// FuncPromptType values.
		tabbarPanel.UpdatePromptTypeList("FRIEND_VIEW_FUNC_PROMPT_TYPE_LIST".GetLan().ToEnums<FuncPromptType>(',').Stream().ToList());
	}

	private void UpdateFriendItem(GameObject obj, object vd){
		// The cast throws if the list row data is not a FriendInfoViewData.
		obj.GetComponent<FriendItem>().BindData((FriendInfoViewData)vd);
	}

	private void UpdateGiftItem(GameObject obj, object vd){
		obj.GetComponent<GiftItem>().BindData((FriendGiftViewData)vd);
	}
}
