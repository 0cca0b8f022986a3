/*
 * Wraps seven chat requests. Each boxes its parameters in declared order into an object array and
 * passes it with a P_ code to SS.Send. Channel requests carry a channel type ID and a long time
 * value. Shield requests name their target by player ID, while SpeakToOther names its target by
 * player name.
 */
namespace Assets.Src.SG.Server.Service
{
    using Assets.Src.SG.Server.DTO;
    using Assets.Src.SG.System;

    public class ChatRemoteService : RemoteService
    {
        public const int P_AddShield = 110704;
        public const int P_GetChannel = 110703;
        public const int P_GetShieldList = 110706;
        public const int P_GetSomeChat = 110707;
        public const int P_RemoveShield = 110705;
        public const int P_Speak = 110701;
        public const int P_SpeakToOther = 110702;

        public ChatRemoteService()
        {
        }

        public ServerService.ServerResult AddShield(long targetPlayerID)
        {
            object[] args = new object[] { targetPlayerID };
            return SS.Send(P_AddShield, args, null, false);
        }

        public ServerService.ServerResult GetChannel(int channelTypeID, long time)
        {
            object[] args = new object[] { channelTypeID, time };
            return SS.Send(P_GetChannel, args, null, false);
        }

        public ServerService.ServerResult GetShieldList()
        {
            object[] args = new object[0];
            return SS.Send(P_GetShieldList, args, null, false);
        }

        /// <summary>
        /// Works like GetChannel with a third value, number, added at the end; in both methods the
        /// time value stays in the second position.
        /// </summary>
        public ServerService.ServerResult GetSomeChat(int channelTypeID, long time, int number)
        {
            object[] args = new object[] { channelTypeID, time, number };
            return SS.Send(P_GetSomeChat, args, null, false);
        }

        public ServerService.ServerResult RemoveShield(long targetPlayerID)
        {
            object[] args = new object[] { targetPlayerID };
            return SS.Send(P_RemoveShield, args, null, false);
        }

        public ServerService.ServerResult Speak(int channelTypeID, string contentStr, long time)
        {
            object[] args = new object[] { channelTypeID, contentStr, time };
            return SS.Send(P_Speak, args, null, false);
        }

        /// <summary>
        /// The target is a name string in the first position, where Speak puts the channel type ID.
        /// The text and time keep the second and third positions, as in Speak.
        /// </summary>
        public ServerService.ServerResult SpeakToOther(string tarPlayerName, string contentStr, long time)
        {
            object[] args = new object[] { tarPlayerName, contentStr, time };
            return SS.Send(P_SpeakToOther, args, null, false);
        }
    }
}
