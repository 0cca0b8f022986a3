/*
 * Groups the events raised for general changes, each typed with GeneralService. The readonly
 * fields are assigned only in the constructor, through InitEvent's out parameter, so every new
 * event needs a matching InitEvent call there.
 */
using FF.Event;
namespace Assets.Src.SG.M.MGeneral
{
    class GeneralEventGroup : Core.Framework.EventGroup
    {
        public readonly Event<GeneralService> onGeneralChanged;

        public readonly Event<GeneralService> onGeneralUpgraded;

        public readonly Event<GeneralService> onGeneralSkillUpgraded;
        public readonly Event<GeneralService> onGeneralUpgradeStar;
        public readonly Event<GeneralService> onGeneralBoxChanged;

        public GeneralEventGroup()
        {
            InitEvent(out onGeneralChanged);
            InitEvent(out onGeneralSkillUpgraded);
            InitEvent(out onGeneralUpgraded);
            InitEvent(out onGeneralUpgradeStar);
            InitEvent(out onGeneralBoxChanged);
        }
    }
}
