/*
 * Wraps three requests over key-value pairs. GetPairs and RemovePairs each send a DBKeyListDTO,
 * and PutPairs sends a DBPairListDTO. In each case the DTO is the only element of the array passed
 * to SS.Send, and the ServerResult is returned as is.
 */
namespace Assets.Src.SG.Server.Service
{
    using Assets.Src.SG.Server.DTO;
    using Assets.Src.SG.System;

    public class ClientDBRemoteService : RemoteService
    {
        public const int P_GetPairs = 100502;
        public const int P_PutPairs = 100501;
        public const int P_RemovePairs = 100503;

        public ClientDBRemoteService()
        {
        }

        public ServerService.ServerResult GetPairs(DBKeyListDTO keys)
        {
            object[] args = new object[] { keys };
            return SS.Send(P_GetPairs, args, null, false);
        }

        public ServerService.ServerResult PutPairs(DBPairListDTO pairList)
        {
            object[] args = new object[] { pairList };
            return SS.Send(P_PutPairs, args, null, false);
        }

        public ServerService.ServerResult RemovePairs(DBKeyListDTO keys)
        {
            object[] args = new object[] { keys };
            return SS.Send(P_RemovePairs, args, null, false);
        }
    }
}
