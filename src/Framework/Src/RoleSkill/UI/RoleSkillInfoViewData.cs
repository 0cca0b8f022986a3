/*
 * View data for the skill info popup: four observable strings, created empty in Init, that the
 * presenter writes and the panel displays.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MRoleSkill
{
    class RoleSkillInfoViewData : ViewData
    {
        /// <summary>
        /// Creates each observable with an empty string so that none is null when the panel binds
        /// to it.
        /// </summary>
        protected override void Init()
        {
            NameInfo = NewVal(string.Empty);
            DescInfo = NewVal(string.Empty);
            DemandDesc1 = NewVal(string.Empty);
            DemandDesc2 = NewVal(string.Empty); 
        }

        public ObsVal<string> NameInfo
        {
            get;
            private set;
        }

        public ObsVal<string> DescInfo
        {
            get;
            private set;
        }

        public ObsVal<string> DemandDesc1
        {
            get;
            private set;
        }

        public ObsVal<string> DemandDesc2
        {
            get;
            private set;
        }
    }
}
