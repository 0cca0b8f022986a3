/*
 * Wraps one request: GetSwitches sends code 109801 with an empty argument array through SS.Send
 * and returns its ServerResult.
 */
namespace Assets.Src.SG.Server.Service
{
    using Assets.Src.SG.System;

    public class ActivitySwitchesRemoteService : RemoteService
    {
        public const int P_GetSwitches = 109801;

        public ActivitySwitchesRemoteService()
        {
        }

        public ServerService.ServerResult GetSwitches()
        {
            object[] args = new object[0];
            return SS.Send(P_GetSwitches, args, null, false);
        }
    }
}
