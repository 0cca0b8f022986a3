/*
 * Observable state for the challenge pop-up. It holds the level id, legion flag, titles, reward
 * and mark texts, cost and power strings, a level view-data child and a formation view-data child.
 * Init creates every value, with reward and mark titles taken from the Local table. The presenter
 * overwrites those titles on the legion path. Update copies a normal campaign level's id, name and
 * gain text.
 */
namespace Assets.Src.SG.M.MCampaignMap.Challenge
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.Server.Enum;
    using Assets.Src.SG.M.MForm;
    using Assets.Src.SG.M.MCampaign.Domain;
    using Assets.Src.SG.M.MCampaignMap.Map;
    using FF.Event.Observable;

    internal class CampaignMapChallengeViewData : ViewData
    {
        /// <summary>
        /// Builds every observable and child before the presenter or panel binds to them. Apart
        /// from the two localized titles, the strings start empty, the id at 0 and the legion flag
        /// false.
        /// </summary>
        protected override void Init()
        {
            this.LevelItemID = base.NewVal<int>(0);
            this.LevelViewData = base.NewData<CampaignLevelViewData>();
            this.RewardTitle = base.NewVal<string>((string) Assets.Src.Core.Common.Local.Ins["CAMPAIGN_CHALLENGE_REWARD_TITLE"]);
            this.MarkTitle = base.NewVal<string>((string) Assets.Src.Core.Common.Local.Ins["CAMPAIGN_CHALLENGE_MARK_TITLE"]);
            this.RewardDesc = base.NewVal<string>(string.Empty);
            this.MarkDesc = base.NewVal<string>(string.Empty);
            this.LegInfo = base.NewVal<string>(string.Empty);
            this.LegionCampaign = base.NewVal<bool>(false);
            this.FormVD = base.NewData<FormViewData>();
            this.Title = base.NewVal<string>(string.Empty);
            this.CostText = base.NewVal<string>(string.Empty);
            this.PowerText = base.NewVal<string>(string.Empty);
        }

        /// <summary>
        /// Only fills the id, level view data, title and reward text. Cost, power and formation
        /// fighters are set separately by the presenter.
        /// </summary>
        public void Update(CampaignLevel level)
        {
            this.LevelItemID.Value = level.ItemID;
            this.LevelViewData.Update(level, true);
            this.Title.Value = level.Name;
            this.RewardDesc.Value = level.Model.GainDesc;
        }

        public ObsVal<string> Title { get; private set; }

        public ObsVal<string> CostText { get; private set; }

        public ObsVal<string> PowerText { get; private set; }

        public ObsVal<int> LevelItemID { get; private set; }

        public ObsVal<bool> LegionCampaign { get; private set; }

        public CampaignLevelViewData LevelViewData { get; private set; }

        public ObsVal<string> RewardTitle { get; private set; }

        public ObsVal<string> RewardDesc { get; private set; }

        public ObsVal<string> MarkTitle { get; private set; }

        public ObsVal<string> MarkDesc { get; private set; }

        public ObsVal<string> LegInfo { get; private set; }

        public FormViewData FormVD { get; private set; }
    }
}
