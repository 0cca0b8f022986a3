/*
 * Wraps three campaign requests that pass their parameters, in declared order, to SS.Send with a
 * P_ code. BattleCampaign and MopUp take the same parameters, a levels ID and an EmbattledDTO, and
 * differ only in the code they send.
 */
namespace Assets.Src.SG.Server.Service
{
    using Assets.Src.SG.Server.DTO;
    using Assets.Src.SG.System;

    public class CampaignRemoteService : RemoteService
    {
        public const int P_BattleCampaign = 110004;
        public const int P_GainAwardBox = 110001;
        public const int P_MopUp = 110002;

        public CampaignRemoteService()
        {
        }

        public ServerService.ServerResult BattleCampaign(int levelsID, EmbattledDTO embattled)
        {
            object[] args = new object[] { levelsID, embattled };
            return SS.Send(P_BattleCampaign, args, null, false);
        }

        /// <summary>
        /// The only campaign call without a formation; it sends a chapter item ID followed by an
        /// action type ID.
        /// </summary>
        public ServerService.ServerResult GainAwardBox(int chapterItemID, int actionTypeID)
        {
            object[] args = new object[] { chapterItemID, actionTypeID };
            return SS.Send(P_GainAwardBox, args, null, false);
        }

        public ServerService.ServerResult MopUp(int levelsID, EmbattledDTO embattled)
        {
            object[] args = new object[] { levelsID, embattled };
            return SS.Send(P_MopUp, args, null, false);
        }
    }
}
