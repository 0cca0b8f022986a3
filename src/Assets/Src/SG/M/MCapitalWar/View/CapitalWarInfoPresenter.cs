/*
 * Drives the capital war info popup. UpdateInfo fetches one capital's record from the capital war
 * service and fills the header texts. The rank methods and the rank-change handler then keep the
 * ranking list in sync. The view data's Attack flag decides whether the attack or the defend rank
 * type is used. The handler is subscribed only while the view is active, and UpdateInfo must run
 * before any rank method because they all read the stored info.
 */
namespace Assets.Src.SG.M.MCapitalWar.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MCapitalWar.Domain;
    using Assets.Src.SG.M.MRank;
    using Assets.Src.SG.M.MRank.Domain;
    using Assets.Src.SG.Server.Enum;
    using FF.Event;
    using FF.IOC.Injection;
    using UnityEngine;

    internal class CapitalWarInfoPresenter : Presenter
    {
        [Inject(false)]
        private CapitalWarInfoViewData mViewData;
        [Inject(false)]
        private CapitalWarService mCWS;
        [Inject(false)]
        private RankService mRS;
        [Inject(false)]
        private RankEventGroup reg;
        /// <summary>
        /// Set by UpdateInfo and dereferenced by LoadRank, GetRank and RankChangedHandler, so those
        /// calls depend on UpdateInfo having run first.
        /// </summary>
        private CapitalWarInfo info;
        public void UpdateInfo(int itemID)
        {
            this.info = this.mCWS.GetCapitalInfo(itemID);
            this.mViewData.NameText.Value = this.info.CapitalModel.Name;
            this.mViewData.EffectText.Value = "CAPITAL_WAR_INFO_VIEW_EFFECT".GetLan() + this.info.CapitalModel.HoldEffDesc;
            // Shares is divided by 100 before the percent sign is appended, and the legion name
            // and share are coloured green after the localized prefix.
            this.mViewData.OccupyText.Value = "CAPITAL_WAR_INFO_VIEW_OCCUPY".GetLan() + (this.info.LegionName + "  " + (this.info.Shares / 100) + "%").FormatColor(Color.green);
        }

        /// <summary>
        /// Unlike GetRank, this does not clear the cached Rank before requesting data for the
        /// selected type.
        /// </summary>
        public void LoadRank()
        {
            SGRankType rankType = this.info.DefendRankType;
            if (this.mViewData.Attack)
            {
                rankType = this.info.AttackRankType;
            }
            this.mRS.GetRankInfo(rankType);
        }

        public void GetRank()
        {
            SGRankType rankType = this.info.DefendRankType;
            if (this.mViewData.Attack)
            {
                rankType = this.info.AttackRankType;
            }
            Rank rank = this.mRS.GetRank(rankType);
            // Clearing before the request drops rows left from the other mode or an earlier visit,
            // so the list is rebuilt only from newly requested data.
            rank.Clear();
            this.mRS.GetRankInfo(rankType);
        }

        public override void OnViewActivated()
        {
            base.OnViewActivated();
            // Paired with the removal in OnViewDeactivate, so rank changes only update the list
            // while the view is active.
            this.reg.OnRankChange.AddHandler(new Handler(this.RankChangedHandler), 0, false);
            this.GetRank();
        }

        public override void OnViewDeactivate()
        {
            base.OnViewDeactivate();
            this.reg.OnRankChange.RemoveHandler(new Handler(this.RankChangedHandler));
        }

        private void RankChangedHandler()
        {
            Rank rank;
            if (this.mViewData.Attack)
            {
                rank = this.mRS.GetRank(this.info.AttackRankType);
            }
            else
            {
                rank = this.mRS.GetRank(this.info.DefendRankType);
            }
            // Rebuilds the whole list from the rank's stream, mapping each RankItem to one row;
            // the rank number and the formatted power are turned into text here.
            this.mViewData.RankItemList.RefreshDataList<RankItem>(rank.Stream.ToList<RankItem>(), delegate (CapitalWarRankItemViewData data, RankItem item) {
                data.Rank.Value = item.Rank.ToString();
                data.Name.Value = item.PlayerName;
                data.LegionName.Value = item.LegionName;
                data.Power.Value = item.Power.Format_resource();
            });
            // Exposes whether the rank reports another page, which the view uses for the Next
            // button.
            this.mViewData.ShowNext.Value = rank.HasNextPage;
        }
    }
}
