/*
 * Holds the client's cached state for one capital war target: which legion holds it, its apply
 * state and counts, its war result, and its model and rank types. CapitalWarService creates and
 * fills these objects.
 */
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MWorld.Domain;

namespace Assets.Src.SG.M.MCapitalWar.Domain
{
    internal class CapitalWarInfo
    {
        public CapitalWarInfo()
        {
            
        }

        public int ItemID
        {
            get;
            set;
        }

        public bool Applied
        {
            get;
            set;
        }

        public int AllApplyNum
        {
            get;
            set;
        }

        public int LegionApplyNum
        {
            get;
            set;
        }

        /// <summary>
        /// GroupWarID and WinCamp keep their default values until a response carries a war result.
        /// </summary>
        public string GroupWarID
        {
            get;
            set;
        }

        public Camp WinCamp
        {
            get;
            set;
        }



        public CapitalModel CapitalModel
        {
            get;
            set;
        }

        public string LegionName
        {
            get;
            set;
        }

        public long LegionID
        {
            get;
            set;
        }

        public int Shares
        {
            get;
            set;
        }

        public SGRankType AttackRankType
        {
            get;
            set;
        }

        public SGRankType DefendRankType
        {
            get;
            set;
        }

        /// <summary>
        /// Occupy is derived from LegionID: any positive ID gives true, while 0 or a negative ID
        /// gives false.
        /// </summary>
        public bool Occupy
        {
            get
            {
                return this.LegionID > 0;
            }
        }
    }
}
