/*
 * Wraps five capital war requests. Each builds an object array from its parameters in declared
 * order and returns the ServerResult from SS.Send. Every method except GetCapitalWar passes a
 * capitalTargetID as the first array element.
 */
namespace Assets.Src.SG.Server.Service
{
    using Assets.Src.SG.Server.DTO;
    using Assets.Src.SG.System;

    public class CapitalWarRemoteService : RemoteService
    {
        public const int P_Apply = 105501;
        public const int P_CancelApply = 105502;
        public const int P_GetCapitalWar = 105505;
        public const int P_GetMember = 105506;
        public const int P_Inspire = 105507;

        public CapitalWarRemoteService()
        {
        }

        /// <summary>
        /// The formation goes second in the array, after the target ID.
        /// </summary>
        public ServerService.ServerResult Apply(int capitalTargetID, EmbattledDTO embattled)
        {
            object[] args = new object[] { capitalTargetID, embattled };
            return SS.Send(P_Apply, args, null, false);
        }

        public ServerService.ServerResult CancelApply(int capitalTargetID)
        {
            object[] args = new object[] { capitalTargetID };
            return SS.Send(P_CancelApply, args, null, false);
        }

        public ServerService.ServerResult GetCapitalWar()
        {
            object[] args = new object[0];
            return SS.Send(P_GetCapitalWar, args, null, false);
        }

        public ServerService.ServerResult GetMember(int capitalTargetID)
        {
            object[] args = new object[] { capitalTargetID };
            return SS.Send(P_GetMember, args, null, false);
        }

        /// <summary>
        /// Uses the same argument layout as ActivityRemoteService.Inspire: the target ID first,
        /// then the addition ID, then the inspire type ID.
        /// </summary>
        public ServerService.ServerResult Inspire(int capitalTargetID, int additionID, int inspireTypeID)
        {
            object[] args = new object[] { capitalTargetID, additionID, inspireTypeID };
            return SS.Send(P_Inspire, args, null, false);
        }
    }
}
