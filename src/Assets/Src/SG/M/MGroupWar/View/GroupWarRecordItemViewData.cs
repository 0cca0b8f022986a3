/*
 * Holds one line of the war record list: the formatted win text, and the battle report string that
 * a CheckBtn click plays.
 */
using FF.Event.Observable;
using System;
using Assets.Src.Core.Framework;
using Math = System.Math;
namespace Assets.Src.SG.M.MGroupWar.View
{
    class GroupWarRecordItemViewData : ViewData
    {
        public ObsVal<string> InfoText { get; private set; }
        public ObsVal<string> BattleReport { get; private set; }

        protected override void Init()
        {
            InfoText = NewVal(string.Empty);
            BattleReport = NewVal(string.Empty);
        }
    }
}
