/*
 * Holds two item-grid view data types for the prestige screen. PlayerPrestigeItemViewData carries
 * a title, name-and-level text and nested progress bar data. PlayerPrestigeLevelViewData is one
 * entry per prestige level in PlayerPrestigeViewData.List.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ProgressBar;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MPlayer.View.Prestige
{
    class PlayerPrestigeItemViewData : ItemGridViewData
    {
        public ObsVal<string> Title { get; private set; }

        public ObsVal<string> NameAndLevel { get; private set; }

        public ProgressBarViewData ProBarVD { get; private set; }

        protected override void Init()
        {
            base.Init();

            Title = NewVal<string>(string.Empty);
            NameAndLevel = NewVal<string>(string.Empty);

            ProBarVD = NewData<ProgressBarViewData>();
        }
    }

    class PlayerPrestigeLevelViewData : ItemGridViewData
    {
        public ObsVal<string> Name { get; private set; }
        public ObsVal<string> CostStr { get; private set; }
        public ObsVal<Server.Enum.ResourcesType> CostType { get; private set; }
        public ObsVal<long> CostNum { get; private set; }
        public ObsVal<string> BtnStr { get; private set; }
        public ObsVal<bool> CanGainPrestige { get; private set; }
        public ObsVal<Server.Enum.AwardExploitType> Type { get; private set; }

        /// <summary>
        /// These start as placeholders (empty strings, false, SYCEE, 0, ONE).
        /// PlayerPrestigePresenter.UpdateFunc overwrites all of them, and GainPrestige later reads
        /// CostType, CostNum and Type back from the same instance.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            Name = NewVal<string>(string.Empty);
            CostStr = NewVal<string>(string.Empty);
            BtnStr = NewVal<string>(string.Empty);
            CanGainPrestige = NewVal<bool>(false);
            CostType = NewVal<Server.Enum.ResourcesType>(Server.Enum.ResourcesType.SYCEE);
            CostNum = NewVal<long>(0);
            Type = NewVal<Server.Enum.AwardExploitType>(Server.Enum.AwardExploitType.ONE);
        }
    }
}
