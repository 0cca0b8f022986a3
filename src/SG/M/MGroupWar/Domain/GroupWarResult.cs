/*
 * Final tallies of a finished group war.
 */
using Assets.Src.SG.System;
using FF.Event.Observable;
using Assets.Src.Core.Common;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.M.MCommon;

namespace Assets.Src.SG.M.MGroupWar.Domain
{
    class GroupWarResult
    {
        public int AttackerNum { get; set; }
        public int LostAttNum { get; set; }
        public int DefendersNum { get; set; }
        public int LostDefNum { get; set; }
        /// <summary>
        /// The attacker wins only by losing fewer than the defender: 3 lost against 5 is a win, and
        /// 4 against 4 is not.
        /// </summary>
        public bool AttackWin
        {
            get { return LostAttNum < LostDefNum; }
        }
    }
}
