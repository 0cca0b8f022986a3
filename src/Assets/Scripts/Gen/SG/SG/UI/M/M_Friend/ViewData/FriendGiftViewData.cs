/*
 * Extends the friend row view data with the gift's collectable flag and the matching
 * collect-button label.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MFriend.Domain;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MFriend.View {
	internal class FriendGiftViewData : FriendInfoViewData {

		public FriendGiftViewData() {
		}

		protected override void Init() {
			base.Init();
			CanGainGift = NewVal(false);
			GainBtnText = NewVal(string.Empty);
		}

		public ObsVal<bool> CanGainGift { get; private set; }

		public ObsVal<string> GainBtnText { get; private set; }

		/// <summary>
		/// Fills the shared friend fields through the base update first, then sets CanGainGift
		/// before reading it so that the label follows the new flag.
		/// </summary>
		public void Update(FriendGift friendGift) {
			base.Update(friendGift);
			CanGainGift.Value = friendGift.CanGain;
			if(CanGainGift) {
				GainBtnText.Value = "FRIEND_VIEW_GAIN_GIFT_BTN_TEXT".GetLan();
			} else {
				GainBtnText.Value = "FRIEND_VIEW_GAINED_GIFT_BTN_TEXT".GetLan();
			}
		}
	}
}
