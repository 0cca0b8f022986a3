/*
 * Item for one legion, wrapping a LegionModel. Its ID and name are fixed at construction and
 * override the base members; every other figure is a settable property filled in by callers. The
 * SLua attribute exposes the class to Lua scripts.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MLegion.Domain
{
    [SLua.CustomLuaClassAttribute]
    class Legion : BasicItem<LegionModel>
    {
        private long mID;
        private string mName;

        public Legion(LegionModel model, long ID, string name) : base(model)
        {
            mID = ID;
            mName = name;
        }

        public override long ID
        {
            get
            {
                return mID;
            }
        }

        /// <summary>
        /// Demand checks understand only LEGION_LEVEL_GE, answered with Level; any other demand
        /// type yields 0, e.g. Level 5 gives 5 for LEGION_LEVEL_GE and 0 for everything else.
        /// </summary>
        public override long GetDemandValue(SGDemandType demandType)
        {
            if (demandType == SGDemandType.LEGION_LEVEL_GE)
            {
                return Level;
            }
            return 0;
        }

        public override string Name
        {
            get
            {
                return mName;
            }
        }

        public int Rank { set; get; }
        public int MemberNum { set; get; }
        public int Power { set; get; }
        public int Level { set; get; }
        public int TopLevel { set; get; }
        public string ChiefName { set; get; }
        public int MaxMemberNum { set; get; }
        public LegionAcceptType AccpetType { set; get; }
        public int AcceptLevelLimit { set; get; }
        public long AcceptPowerLimit { set; get; }
        public string Notice { set; get; }
        public long Constructions { set; get; }
    }
}
