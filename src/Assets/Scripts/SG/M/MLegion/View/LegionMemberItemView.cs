/*
 * Holds one row of a legion member list: four observable text fields plus the LegionMember the row
 * was filled from. Extra shows the figure the list is ranked by. LegionPresenter writes power into
 * it for one list and weekly contribution for the other.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MLegion.Domain;
using FF.Event;
using FF.Event.Observable;
namespace Assets.Src.SG.M.MLegion.View
{
    class LegionMemberItemViewData : ViewData
    {
        public LegionMemberItemViewData() { }

        protected override void Init()
        {
            Rank = this.NewVal<string>(string.Empty);
            Name = this.NewVal<string>(string.Empty);
            Job = this.NewVal<string>(string.Empty);
            Level = this.NewVal<string>(string.Empty);
            Extra = this.NewVal<string>(string.Empty);
        }

        public ObsVal<string> Rank { get; private set; }
        public ObsVal<string> Name { get; private set; }
        public ObsVal<string> Level { get; private set; }
        public ObsVal<string> Extra { get; private set; }
        public ObsVal<string> Job { get; private set; }
        /// <summary>
        /// A plain property rather than an ObsVal, so assigning it notifies no binding.
        /// </summary>
        public LegionMember Item { get; set; }

    }
}
