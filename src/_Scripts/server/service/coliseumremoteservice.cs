/*
 * Wraps four coliseum requests that go through SS.Send with a P_ code and return its ServerResult.
 * Three of them take no parameters and send an empty array; only ColiseumBattle carries values.
 */
namespace Assets.Src.SG.Server.Service
{
    using Assets.Src.SG.System;

    public class ColiseumRemoteService : RemoteService
    {
        public const int P_CleanCD = 108704;
        public const int P_ColiseumBattle = 108703;
        public const int P_GetColiseum = 108702;
        public const int P_RefreshOpponents = 108701;

        public ColiseumRemoteService()
        {
        }

        public ServerService.ServerResult CleanCD()
        {
            object[] args = new object[0];
            return SS.Send(P_CleanCD, args, null, false);
        }

        /// <summary>
        /// The two long IDs go in the order given, targetPlayerID first and then targetID. Because
        /// both are long, the compiler would not catch the two being swapped at a call site.
        /// </summary>
        public ServerService.ServerResult ColiseumBattle(long targetPlayerID, long targetID)
        {
            object[] args = new object[] { targetPlayerID, targetID };
            return SS.Send(P_ColiseumBattle, args, null, false);
        }

        public ServerService.ServerResult GetColiseum()
        {
            object[] args = new object[0];
            return SS.Send(P_GetColiseum, args, null, false);
        }

        public ServerService.ServerResult RefreshOpponents()
        {
            object[] args = new object[0];
            return SS.Send(P_RefreshOpponents, args, null, false);
        }
    }
}
