/*
 * Holds the observable state shared by the info view, its panel and the presenter: three header
 * texts, the attack/defend flag, the Next visibility flag and the list of ranking rows. Init
 * creates each value through the base class factories.
 */
namespace Assets.Src.SG.M.MCapitalWar.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MCommon.ScrollView;
    using FF.Event.Observable;

    internal class CapitalWarInfoViewData : ViewData
    {
        public CapitalWarInfoViewData()
        {
        }

        protected override void Init()
        {
            this.NameText = base.NewVal<string>(string.Empty);
            this.EffectText = base.NewVal<string>(string.Empty);
            this.OccupyText = base.NewVal<string>(string.Empty);
            // Attack starts true, so the first ranking requested on activation is the attack one;
            // ShowNext stays false until a rank reports another page.
            this.Attack = base.NewVal<bool>(true);
            this.ShowNext = base.NewVal<bool>(false);
            this.RankItemList = base.NewData<ListViewData<CapitalWarRankItemViewData>>();
        }

        public ObsVal<string> NameText { get; private set; }

        public ObsVal<string> EffectText { get; private set; }

        public ObsVal<string> OccupyText { get; private set; }

        public ObsVal<bool> Attack { get; private set; }

        public ObsVal<bool> ShowNext { get; private set; }

        public ListViewData<CapitalWarRankItemViewData> RankItemList { get; private set; }
    }
}
