/*
 * Wraps a single request that passes a report ID, held as a string rather than a number, to
 * SS.Send under P_Report and returns the ServerResult.
 */
namespace Assets.Src.SG.Server.Service
{
    using Assets.Src.SG.Server.DTO;
    using Assets.Src.SG.System;

    public class BattleRemoteService : RemoteService
    {
        public const int P_Report = 100301;

        public BattleRemoteService()
        {
        }

        public ServerService.ServerResult Report(string reportID)
        {
            object[] args = new object[] { reportID };
            return SS.Send(P_Report, args, null, false);
        }
    }
}
