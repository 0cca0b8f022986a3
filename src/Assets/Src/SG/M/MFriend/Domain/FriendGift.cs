/*
 * A friend entry that also tracks whether its gift can still be collected; CanGain is the inverse
 * of the record's gain flag.
 */
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MFriend.Domain
{
	class FriendGift : Friend
	{
		public FriendGift (FriendGiftDTO dto) : base (dto.friend)
		{
			Update (dto);
		}

		public void Update (FriendGiftDTO dto)
		{
			CanGain = !(dto.gain);
		}

		public void SetGained ()
		{
			CanGain = false;
		}

		public bool CanGain { get; private set; }
	}
}
