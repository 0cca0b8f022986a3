/*
 * Holds the display strings for one legion's row in a capital ranking. UpdateRank copies the rank
 * number and legion name, formats the legion power with Format_resource, and turns the stored hold
 * number into a two-decimal percentage string.
 */
using System;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.System;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MWorld.View
{
    class CapitalRankItemViewData : ViewData
    {
        public CapitalRankItemViewData()
        {
        }

        protected override void Init()
        {
            RankText = this.NewVal(string.Empty);
            LegionName = this.NewVal(string.Empty);
            Power = this.NewVal(string.Empty);
            HoldPercent = this.NewVal(string.Empty);
        }

        public ObsVal<string> RankText { get; private set; }
        public ObsVal<string> LegionName { get; private set; }
        public ObsVal<string> Power { get; private set; }
        public ObsVal<string> HoldPercent { get; private set; }

        public void UpdateRank(RankItem rank)
        {
            RankText.Value = rank.Rank.ToString();
            LegionName.Value = rank.LegionName;
            Power.Value = rank.LegionPower.Format_resource();
            // Number divided by 100, rounded to two places away from zero, then percent-formatted;
            // for example, 5005 becomes 50.05.
            HoldPercent.Value = Math.Round(rank.Number / 100f, 2, MidpointRounding.AwayFromZero).ToString().FormatPercent();
        }
    }
}
