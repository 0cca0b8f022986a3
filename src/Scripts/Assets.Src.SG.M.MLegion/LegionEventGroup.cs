/*
 * Declares the legion events as readonly fields; each must be assigned through InitEvent in the
 * constructor, the only place a readonly field may be passed as out.
 */
using Assets.Src.Core.Framework;
using FF.Event;

namespace Assets.Src.SG.M.MLegion
{
    class LegionEventGroup : EventGroup
    {
        public readonly Event<LegionService> onLegionCreated;
        public readonly Event<LegionService> onLegionMemberChanged;
        public readonly Event<LegionService> onLegionChanged;
        public readonly Event<LegionService> onLegionApplicantChanged;
        /// <summary>
        /// Unlike the first four events, these carry an object sender instead of LegionService;
        /// onLegionFuncOpend also passes an int.
        /// </summary>
        public readonly Event<object> onLegionExited;
        public readonly Event<object, int> onLegionFuncOpend;

        public LegionEventGroup()
        {
            InitEvent(out onLegionCreated);
            InitEvent(out onLegionMemberChanged);
            InitEvent(out onLegionApplicantChanged);
            InitEvent(out onLegionExited);
            InitEvent(out onLegionChanged);
            InitEvent(out onLegionFuncOpend);
        }
    }
}
