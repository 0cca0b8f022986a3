/*
 * Event group that holds one event, raised when a timed award's opening state is reported as
 * changed.
 */
using Assets.Src.Core.Framework;
using FF.Event;

namespace Assets.Src.SG.M.MTimeAward
{
    class TimeAwardEventGroup : EventGroup
    {
        public readonly Event<TimeAwardService> onTimeAwardChanged;
        public TimeAwardEventGroup()
            : base()
        {
            // InitEvent assigns the readonly event, so it must run in the constructor.
            InitEvent(out onTimeAwardChanged);
        }
    }
}
