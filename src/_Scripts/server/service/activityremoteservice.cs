/*
 * Wraps five activity requests. Each method puts its parameters, in declared order, into an object
 * array, passes it with its P_ code to SS.Send, and returns the ServerResult unchanged.
 */
namespace Assets.Src.SG.Server.Service
{
    using Assets.Src.SG.Server.DTO;
    using Assets.Src.SG.System;

    public class ActivityRemoteService : RemoteService
    {
        public const int P_Apply = 105801;
        public const int P_GetActivities = 105805;
        public const int P_GetActivity = 105804;
        public const int P_Inspire = 105803;
        public const int P_Quit = 105802;

        public ActivityRemoteService()
        {
        }

        /// <summary>
        /// The array keeps the parameter order, so reordering the parameters here changes which
        /// value sits at each position passed to SS.Send.
        /// </summary>
        public ServerService.ServerResult Apply(int activityTypeID, int formItemID, EmbattledDTO embattled)
        {
            object[] args = new object[] { activityTypeID, formItemID, embattled };
            return SS.Send(P_Apply, args, null, false);
        }

        public ServerService.ServerResult GetActivities()
        {
            // Methods without parameters pass an empty array, not null.
            object[] args = new object[0];
            return SS.Send(P_GetActivities, args, null, false);
        }

        public ServerService.ServerResult GetActivity(int activityTypeID)
        {
            object[] args = new object[] { activityTypeID };
            return SS.Send(P_GetActivity, args, null, false);
        }

        public ServerService.ServerResult Inspire(int activityTypeID, int additionID, int inspireTypeID)
        {
            object[] args = new object[] { activityTypeID, additionID, inspireTypeID };
            return SS.Send(P_Inspire, args, null, false);
        }

        public ServerService.ServerResult Quit(int activityTypeID)
        {
            object[] args = new object[] { activityTypeID };
            return SS.Send(P_Quit, args, null, false);
        }
    }
}
