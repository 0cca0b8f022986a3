/*
 * Declares the role skill event group, whose single skill-changed event hands listeners the
 * service that raised it.
 */
using Assets.Src.Core.Framework;
using FF.Event;

namespace Assets.Src.SG.M.MRoleSkill
{
    class RoleSkillEventGroup : EventGroup
    {
        public readonly Event<RoleSkillService> onSkillChanged;

        public RoleSkillEventGroup()
        {
            InitEvent(out onSkillChanged);
        }
    }
}
