/*
 * Wraps a single request: GainAward sends its P_ code with an empty argument array through SS.Send
 * and returns the ServerResult.
 */
namespace Assets.Src.SG.Server.Service
{
    using Assets.Src.SG.System;

    public class DailyLoginRemoteService : RemoteService
    {
        public const int P_GainAward = 111401;

        public DailyLoginRemoteService()
        {
        }

        public ServerService.ServerResult GainAward()
        {
            object[] args = new object[0];
            return SS.Send(P_GainAward, args, null, false);
        }
    }
}
