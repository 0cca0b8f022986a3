/*
 * Observable text for one row of a legion ranking list: rank, name, level, member count and power,
 * plus the RankItem the row was built from.
 */
namespace Assets.Src.SG.M.MLegion.View
{
    #region Imports
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MRank.Domain;
    using FF.Event.Observable;
    using global::System;
    #endregion

    class LegionInfoItemViewData : ViewData
    {
        public ObsVal<String> Rank { get; private set; }
        public ObsVal<String> Name { get; private set; }
        public ObsVal<String> Level { get; private set; }
        public ObsVal<String> MemberNum { get; private set; }
        public ObsVal<String> Power { get; private set; }


        protected override void Init()
        {
            this.Rank = NewVal(String.Empty);
            this.Name = NewVal(String.Empty);
            this.MemberNum = NewVal(String.Empty);
            this.Level = NewVal(String.Empty);
            this.Power = NewVal(String.Empty);
        }

        /// <summary>
        /// A plain property, not observable; setting it changes none of the displayed values above.
        /// </summary>
        public RankItem Item { get; set; }
    }
}
