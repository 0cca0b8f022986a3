/*
 * Wraps one request: Embattled sends an item ID followed by an EmbattledDTO to SS.Send under
 * P_Embattled and returns the ServerResult.
 */
namespace Assets.Src.SG.Server.Service
{
    using Assets.Src.SG.Server.DTO;
    using Assets.Src.SG.System;

    public class FormRemoteService : RemoteService
    {
        public const int P_Embattled = 100201;

        public FormRemoteService()
        {
        }

        public ServerService.ServerResult Embattled(int itemID, EmbattledDTO embattled)
        {
            object[] args = new object[] { itemID, embattled };
            return SS.Send(P_Embattled, args, null, false);
        }
    }
}
