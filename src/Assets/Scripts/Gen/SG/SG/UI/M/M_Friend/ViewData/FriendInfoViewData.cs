/*
 * Holds the observable values that a friend row or a search result binds to, and copies a Friend
 * into them in Update. Init creates each value with a default so that bindings exist before the
 * first Update. The add-friend label is localized once in Init and is not changed by Update.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MFriend.Domain;
using Assets.Src.SG.M.MPlayer.Domain;
using Assets.Src.SG.M.MPlayer.View;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MFriend.View {
	internal class FriendInfoViewData : ViewData {
		public FriendInfoViewData() {
		}

		protected override void Init() {
			ID = NewVal(0L);
			Name = NewVal(string.Empty);
			ShowName = NewVal(string.Empty);
			Head = NewVal(0);
			IsSearchFriend = NewVal(false);
			CanSendGift = NewVal(false);
			AddFriendBtnText = NewVal("COMMON_PLAYER_INFO_VIEW_FRIEND_BTN".GetLan());
			SendGiftBtnText = NewVal(string.Empty);
			HeadIcon = NewData<ItemGridViewData>();
		}

		public ObsVal<long> ID { get; private set; }

		public ObsVal<string> Name { get; private set; }

		public ObsVal<string> ShowName { get; private set; }

		public ObsVal<int> Head { get; private set; }

		public ObsVal<bool> IsSearchFriend { get; private set; }

		public ObsVal<bool> CanSendGift { get; private set; }

		public ObsVal<string> AddFriendBtnText { get; private set; }

		public ObsVal<string> SendGiftBtnText { get; private set; }

		public ItemGridViewData HeadIcon { private set; get; }

		public void Update(Friend friend) {
			ID.Value = friend.ID;
			Name.Value = friend.Name;
			// The shown name is the bare name, one blank, then the formatted level in green; Name
			// keeps only the bare name.
			ShowName.Value = friend.Name.AppendBlank(1).Append(friend.Level.FormatLevel().FormatGreen());
			Head.Value = friend.Head;
			IsSearchFriend.Value = friend.IsSearch;
			CanSendGift.Value = friend.CanSend;
			// The flag is set first so the label matches it: sendable friends get the send text,
			// and others get the already-sent text.
			if(CanSendGift) {
				SendGiftBtnText.Value = "FRIEND_VIEW_SEND_GIFT_BTN_TEXT".GetLan();
			} else {
				SendGiftBtnText.Value = "FRIEND_VIEW_SENDED_GIFT_BTN_TEXT".GetLan();
			}
			// The head ID doubles as the item ID of the icon grid, which also gets the head
			// background.
			HeadIcon.SetItemID(friend.Head);
			HeadIcon.SetHeadBgName();
		}
	}
}
