/*
 * Wraps nine escort requests. Each puts its parameters, in declared order, into an object array,
 * passes it with a P_ code to SS.Send, and returns the ServerResult. Formations are passed as
 * EmbattledDTO, but their position in the array differs between methods. GetEscortAgency and
 * SpeedUp send an empty array.
 */
namespace Assets.Src.SG.Server.Service
{
    using Assets.Src.SG.Server.DTO;
    using Assets.Src.SG.System;

    public class EscortRemoteService : RemoteService
    {
        public const int P_BuyGain = 105206;
        public const int P_Escort = 105201;
        public const int P_EscortSupport = 105202;
        public const int P_GetEscort = 105211;
        public const int P_GetEscortAgency = 105203;
        public const int P_GetSupporters = 105204;
        public const int P_RefreshCar = 105207;
        public const int P_Rob = 105205;
        public const int P_SpeedUp = 105210;

        public EscortRemoteService()
        {
        }

        public ServerService.ServerResult BuyGain(int gainItemID)
        {
            object[] args = new object[] { gainItemID };
            return SS.Send(P_BuyGain, args, null, false);
        }

        /// <summary>
        /// The formation goes first here and the helper ID second, the reverse of Rob, where the
        /// escort ID comes first.
        /// </summary>
        public ServerService.ServerResult Escort(EmbattledDTO embattled, long escortHelperID)
        {
            object[] args = new object[] { embattled, escortHelperID };
            return SS.Send(P_Escort, args, null, false);
        }

        /// <summary>
        /// The quality IDs are sent as a single IntListDTO element, not spread across the array, so
        /// the array always has two elements whatever the size of the list.
        /// </summary>
        public ServerService.ServerResult EscortSupport(IntListDTO qualityIDs, EmbattledDTO embattled)
        {
            object[] args = new object[] { qualityIDs, embattled };
            return SS.Send(P_EscortSupport, args, null, false);
        }

        /// <summary>
        /// Takes the same kind of long escortID that Rob uses as its first element.
        /// </summary>
        public ServerService.ServerResult GetEscort(long escortID)
        {
            object[] args = new object[] { escortID };
            return SS.Send(P_GetEscort, args, null, false);
        }

        public ServerService.ServerResult GetEscortAgency()
        {
            object[] args = new object[0];
            return SS.Send(P_GetEscortAgency, args, null, false);
        }

        /// <summary>
        /// start and num go in that order; both are int, so swapping them at a call site still
        /// compiles.
        /// </summary>
        public ServerService.ServerResult GetSupporters(int start, int num)
        {
            object[] args = new object[] { start, num };
            return SS.Send(P_GetSupporters, args, null, false);
        }

        public ServerService.ServerResult RefreshCar(int carRefreshTypeID)
        {
            object[] args = new object[] { carRefreshTypeID };
            return SS.Send(P_RefreshCar, args, null, false);
        }

        public ServerService.ServerResult Rob(long escortID, EmbattledDTO embattled)
        {
            object[] args = new object[] { escortID, embattled };
            return SS.Send(P_Rob, args, null, false);
        }

        public ServerService.ServerResult SpeedUp()
        {
            object[] args = new object[0];
            return SS.Send(P_SpeedUp, args, null, false);
        }
    }
}
