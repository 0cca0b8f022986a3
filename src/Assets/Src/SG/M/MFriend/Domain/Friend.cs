/*
 * Wraps a friend record as a BasicPlayer keyed by player ID. It tracks whether a present can still
 * be sent and whether the friend came from a search.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MFriend.Domain
{
	class Friend : BasicPlayer, Keyable<long>
	{
		public Friend (FriendDTO dto, bool search = false)
		{
			Update (dto, search);
		}

		public void Update (FriendDTO dto, bool search = false)
		{
			// Only name, ID, head and level come from the record; the other base fields get fixed
			// zero, empty, one and false values.
			Update (dto.playerName, dto.playerID, (int)dto.playerHead, 0, dto.playerLevel, 0, 0, 0, 0, string.Empty, 1, 1, false);
			CanSend = dto.canPresent;
			IsSearch = search;
		}

		public void SetSended ()
		{
			CanSend = false;
		}

		public bool CanSend { get; private set; }

		public bool IsSearch { get; set; }

		public long GetKey ()
		{
			return ID;
		}
	}
}
