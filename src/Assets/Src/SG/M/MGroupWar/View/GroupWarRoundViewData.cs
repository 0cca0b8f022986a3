/*
 * Per-round view data: one battler block for each side plus the winner flag. The flag defaults to
 * true, an attacker win, until the presenter's round lambda sets it.
 */
using FF.Event.Observable;
using System;
using Assets.Src.Core.Framework;
using Math = System.Math;
namespace Assets.Src.SG.M.MGroupWar.View
{
    class GroupWarRoundViewData : ViewData
    {
        public GroupWarBattlerItemViewData Attcker { get; private set; }
        public GroupWarBattlerItemViewData Defender { get; private set; }
        public ObsVal<bool> AttackWin { get; private set; }

        protected override void Init()
        {
            Attcker = NewData<GroupWarBattlerItemViewData>();
            Defender = NewData<GroupWarBattlerItemViewData>();
            AttackWin = NewVal(true);
        }
    }
}
