/*
 * Declares two events that carry the FriendService: one for changes to the friend list and one for
 * changes to the gift list.
 */
using Assets.Src.Core.Framework;
using FF.Event;

namespace Assets.Src.SG.M.MFriend
{
	class FriendEventGroup : EventGroup
	{
		public readonly Event<FriendService> OnFriendListChanged;
		public readonly Event<FriendService> OnFriendGiftListChanged;

		public FriendEventGroup ()
		{
			// The fields are readonly, so they are assigned through out parameters inside the
			// constructor.
			this.InitEvent (out OnFriendListChanged);
			this.InitEvent (out OnFriendGiftListChanged);
		}
	}
}
