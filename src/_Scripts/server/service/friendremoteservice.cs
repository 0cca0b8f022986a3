/*
 * Wraps eight friend requests. Each puts its parameters into an object array and returns the
 * ServerResult from SS.Send for its P_ code. Calls about one player pass a long targetPlayerID,
 * while FindFriend passes a name string instead. GainAllGift, PresentAllGift and GetFriendInfo
 * take no parameters and send an empty array.
 */
namespace Assets.Src.SG.Server.Service
{
    using Assets.Src.SG.Server.DTO;
    using Assets.Src.SG.System;

    public class FriendRemoteService : RemoteService
    {
        public const int P_AddFriend = 110807;
        public const int P_DeleteFriend = 110804;
        public const int P_FindFriend = 110808;
        public const int P_GainAllGift = 110805;
        public const int P_GainGift = 110803;
        public const int P_GetFriendInfo = 110801;
        public const int P_Present = 110802;
        public const int P_PresentAllGift = 110806;

        public FriendRemoteService()
        {
        }

        public ServerService.ServerResult AddFriend(long targetPlayerID)
        {
            object[] args = new object[] { targetPlayerID };
            return SS.Send(P_AddFriend, args, null, false);
        }

        public ServerService.ServerResult DeleteFriend(long targetPlayerID)
        {
            object[] args = new object[] { targetPlayerID };
            return SS.Send(P_DeleteFriend, args, null, false);
        }

        /// <summary>
        /// Searches by name rather than by ID, so the array's single element is a string; a null
        /// name is placed in the array as is.
        /// </summary>
        public ServerService.ServerResult FindFriend(string name)
        {
            object[] args = new object[] { name };
            return SS.Send(P_FindFriend, args, null, false);
        }

        /// <summary>
        /// Unlike GainGift, this names no player, so the array is empty.
        /// </summary>
        public ServerService.ServerResult GainAllGift()
        {
            object[] args = new object[0];
            return SS.Send(P_GainAllGift, args, null, false);
        }

        public ServerService.ServerResult GainGift(long targetPlayerID)
        {
            object[] args = new object[] { targetPlayerID };
            return SS.Send(P_GainGift, args, null, false);
        }

        public ServerService.ServerResult GetFriendInfo()
        {
            object[] args = new object[0];
            return SS.Send(P_GetFriendInfo, args, null, false);
        }

        /// <summary>
        /// Present and GainGift each send the same single long targetPlayerID and differ only in
        /// their P_ code.
        /// </summary>
        public ServerService.ServerResult Present(long targetPlayerID)
        {
            object[] args = new object[] { targetPlayerID };
            return SS.Send(P_Present, args, null, false);
        }

        public ServerService.ServerResult PresentAllGift()
        {
            object[] args = new object[0];
            return SS.Send(P_PresentAllGift, args, null, false);
        }
    }
}
