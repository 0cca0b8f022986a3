/*
 * Events raised by TimeTrigger.Step: onStep after each step in which time passed, and onCompleted
 * when that step finishes the countdown.
 */
using FF.Event;

namespace Assets.Src.SG.System
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.System.Domain;

    /// <summary>
    /// 计时触发事件组
    /// </summary>
    class TimeTriggerEventGroup : EventGroup
    {
        public readonly Event<TimeTrigger> onStep;
        public readonly Event<TimeTrigger> onCompleted;
        public TimeTriggerEventGroup()
        {
            this.InitEvent(out onStep);
            this.InitEvent(out onCompleted);
        }
    }

} //* namespace Assets.Src.SG.System
