/*
 * Plain data holder for one rank type's peak data, keyed by rank type. It holds the title and tip
 * text, the player's own value and place with an empty flag, and the top entry's value and player
 * name with its own empty flag. Each property is read-only from outside and set through its
 * matching setter, with no checks between the values.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MRank.Domain
{
    /// <summary>
    /// 巅峰数据：某排行榜的榜首数据与自己的数据
    /// </summary>
    class PeakednessDataRank : Keyable<SGRankType>
    {
        public SGRankType RankType { get; private set; }
        // 排行榜名称
        public string Title { get; private set; }
        // 排行数值的说明
        public string RankTypeTip { get; private set; }

        // 自己没有数据
        public bool OwnEmpty { get; private set; }
        /// <summary>
        /// Meaningful only when OwnEmpty is false; the setters do not tie the two together.
        /// </summary>
        public long OwnNum { get; private set; }
        // 自己的名次，0 表示未上榜
        public int Rank { get; private set; }

        // 榜首没有数据
        public bool TopEmpty { get; private set; }
        /// <summary>
        /// Read alongside TopEmpty, which its own setter sets independently.
        /// </summary>
        public long TopNum { get; private set; }
        // 榜首玩家名
        public string PlayerName { get; private set; }

        SGRankType Keyable<SGRankType>.GetKey()
        {
            return RankType;
        }

        public void SetRankType(SGRankType rankType)
        {
            RankType = rankType;
        }

        public void SetTitle(string title)
        {
            Title = title;
        }

        public void SetRankTypeTip(string rankTypeTip)
        {
            RankTypeTip = rankTypeTip;
        }

        public void SetOwnEmpty(bool ownEmpty)
        {
            OwnEmpty = ownEmpty;
        }

        public void SetOwnNum(long ownNum)
        {
            OwnNum = ownNum;
        }

        public void SetRank(int rank)
        {
            Rank = rank;
        }

        public void SetTopEmpty(bool topEmpty)
        {
            TopEmpty = topEmpty;
        }

        public void SetTopNum(long topNum)
        {
            TopNum = topNum;
        }

        public void SetPlayerName(string playerName)
        {
            PlayerName = playerName;
        }
    }
}
