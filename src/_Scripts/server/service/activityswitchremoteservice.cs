/*
 * Follows the same pattern as ActivitySwitchesRemoteService, but this GetSwitches takes an
 * activity type ID and uses code 109701, so the two classes' same-named members cannot be swapped
 * for one another.
 */
namespace Assets.Src.SG.Server.Service
{
    using Assets.Src.SG.System;

    public class ActivitySwitchRemoteService : RemoteService
    {
        public const int P_GetSwitches = 109701;

        public ActivitySwitchRemoteService()
        {
        }

        public ServerService.ServerResult GetSwitches(int activityTypeID)
        {
            object[] args = new object[] { activityTypeID };
            return SS.Send(P_GetSwitches, args, null, false);
        }
    }
}
