using Assets.Src.SG.System;
using FF.Event.Observable;
using Assets.Src.Core.Common;
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MGroupWar.Domain
{
    class GroupWarRecord
    { 
        public GroupWarTroop Attacker {get;set;}
        public GroupWarTroop Defender { get; set; }
        public string BattleReport { get; set; }
        
        /// <summary>
        /// The attacker counts as the winner while any of its units survive; remaining counts of 0
        /// and 3 sum to 3, a win, while all zeros is a loss.
        /// </summary>
        public bool AttWin
        {
            get { return Attacker.TotalRemainNum > 0; }
        }
    }
} 
