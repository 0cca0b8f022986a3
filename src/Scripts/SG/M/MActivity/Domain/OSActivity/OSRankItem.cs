/*
 * One row of a rank list, together with its award. Built with only a rank, it stands for an empty
 * slot: IsNobody is true, and it has no rank item or award model. SetData fills the row from a
 * RankItem, takes the rank from it, and clears the empty flag. The award getters read
 * mRankAwardModel, so they need SetData to have run first.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MRank.Domain;

namespace Assets.Src.SG.M.MActivity.Domain.OSActivity
{
    internal class OSRankItem
    {
        private RankAwardModel mRankAwardModel;
        private string mPlayerInfoDesc;
        private bool mCanReward;
        private bool mHasReward;

        private RankItem mRankItem;
        private int mRank;
        bool nobody;

        public OSRankItem(int rank)//这货表示无人上榜
        {
            nobody = true;
            mRank = rank;
        }

        /// <summary>
        /// Replaces the constructor's rank with rank.Rank. The canReward and hasReward flags are
        /// stored exactly as given.
        /// </summary>
        public void SetData(RankItem rank, RankAwardModel model, string playerInfoDesc, bool canReward, bool hasReward)
        {
            mRankItem = rank;
            mRank = rank.Rank;
            mRankAwardModel = model;
            mPlayerInfoDesc = playerInfoDesc;
            mCanReward = canReward;
            mHasReward = hasReward;
            nobody = false;
        }

        public IList<AwardModel> AwardModelList
        {
            get { return mRankAwardModel.Awards; }
        }

        /// <summary>
        /// Joins the award description and the player info text with no separator; for example "Top
        /// 1 " and "(Lv 30)" give "Top 1 (Lv 30)".
        /// </summary>
        public string RankAwardDesc
        {
            get
            {
                return mRankAwardModel.Desc + mPlayerInfoDesc;
            }
        }

        public int AwardItemID
        {
            get { return mRankAwardModel.ItemID; }
        }

        public bool CanReward
        {
            get { return mCanReward; }
        }

        public bool HasReward
        {
            get { return mHasReward; }
        }

        public RankItem RankItem
        {
            get { return mRankItem; }
        }

        public int Rank
        {
            get { return mRank; }
        }

        public bool IsNobody
        {
            get { return nobody; }
        }
    }
}
