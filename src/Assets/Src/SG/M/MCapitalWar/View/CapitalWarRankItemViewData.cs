/*
 * One row of the ranking list, made of four observable strings that the presenter fills from a
 * RankItem.
 */
namespace Assets.Src.SG.M.MCapitalWar.View
{
    using Assets.Src.Core.Framework;
    using FF.Event.Observable;

    internal class CapitalWarRankItemViewData : ViewData
    {
        public CapitalWarRankItemViewData()
        {
        }

        /// <summary>
        /// All four start empty until the presenter's list refresh fills the row.
        /// </summary>
        protected override void Init()
        {
            this.Rank = base.NewVal<string>(string.Empty);
            this.Name = base.NewVal<string>(string.Empty);
            this.LegionName = base.NewVal<string>(string.Empty);
            this.Power = base.NewVal<string>(string.Empty);
        }

        public ObsVal<string> Rank { get; private set; }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<string> LegionName { get; private set; }

        public ObsVal<string> Power { get; private set; }
    }
}
