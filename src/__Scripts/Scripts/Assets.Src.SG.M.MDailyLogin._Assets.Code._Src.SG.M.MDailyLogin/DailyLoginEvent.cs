/*
 * Daily login event group with two events typed on DailyLoginService. InitEvent creates both in
 * the constructor, which is where readonly fields must be assigned.
 */
namespace Assets.Src.SG.M.MDailyLogin{
    using FF.Event;
    using Assets.Src.Core.Framework;

    class DailyLoginEventGroup : EventGroup{

        public readonly FF.Event.Event<DailyLoginService> onGainAwardSuccChanged;

        public readonly FF.Event.Event<DailyLoginService> onDailyLoginAppeard;

        public DailyLoginEventGroup(){
            InitEvent(out onGainAwardSuccChanged);
            InitEvent(out onDailyLoginAppeard);
        }
    }
}
