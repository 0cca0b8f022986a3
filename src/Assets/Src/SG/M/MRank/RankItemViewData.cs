/*
 * Turns one ranking entry into observable display values for a single row of a ranking list.
 * Update copies the entry's fields, derives the medal flags for places one to three, and colors
 * the name through GetColor, which reads those flags back. For the cyclic consume and pay ranks,
 * the shown value becomes a percentage of the leader's number instead of the entry's own field.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using UnityEngine;

using Assets.Src.SG.Server.Enum;
using UnityEngine.UI;

namespace Assets.Src.SG.M.MRank.View
{
    class RankItemViewData : ViewData
    {
        public RankItemViewData()
        {
        }

        /// <summary>
        /// Every observable must be created here before Update or any binding touches it; the
        /// defaults describe an unranked player-power row with a yellow name.
        /// </summary>
        protected override void Init()
        {
            PlayerID = NewVal(0l);
            Rank = NewVal(0);
            RankStr = NewVal(string.Empty);
            ShowRankNum = NewVal(false);
            ShowFirstRank = NewVal(false);
            ShowSecondRank = NewVal(false);
            ShowThirdRank = NewVal(false);
            Name = NewVal(string.Empty);
            LegionName = NewVal(string.Empty);
            Level = NewVal(string.Empty);
            RankTypeText = NewVal(string.Empty);
            RankType = NewVal(SGRankType.PLAYER_POWER_RANK);
            NameColor = NewVal(Color.yellow);
            MemberType = NewVal(ColiseumMemberType.PLAYER);
        }

        public ObsVal<long> PlayerID
        {
            get;
            private set;
        }

        public ObsVal<string> RankStr
        {
            get;
            private set;
        }

        public ObsVal<bool> ShowRankNum
        {
            get;
            private set;
        }

        public ObsVal<int> Rank
        {
            get;
            private set;
        }

        public ObsVal<bool> ShowFirstRank
        {
            get;
            private set;
        }

        public ObsVal<bool> ShowSecondRank
        {
            get;
            private set;
        }

        public ObsVal<bool> ShowThirdRank
        {
            get;
            private set;
        }

        public ObsVal<string> Name
        {
            get;
            private set;
        }
        public ObsVal<string> LegionName
        {
            get;
            private set;
        }

        public ObsVal<string> Level
        {
            get;
            private set;
        }

        public ObsVal<string> RankTypeText
        {
            get;
            private set;
        }

        public ObsVal<SGRankType> RankType
        {
            get;
            private set;
        }

        public ObsVal<Color> NameColor
        {
            get;
            private set;
        }

        public ObsVal<ColiseumMemberType> MemberType
        {
            get;
            private set;
        }

        /// <summary>
        /// The rank argument is used only for the leader lookup in the cyclic rank types; every
        /// other value comes from item.
        /// </summary>
        public void Update(Rank rank, RankItem item)
        {
            PlayerID.Value = item.PlayerID;
            RankType.Value = item.RankType;
            Rank.Value = item.Rank;
            RankStr.Value = item.Rank.ToString();
            // These flags must be set before the GetColor calls below, because GetColor reads
            // them. Rank 2 sets only ShowSecondRank, rank 5 sets only ShowRankNum, and a rank of 0
            // or below sets none of them.
            ShowFirstRank.Value = item.Rank == 1;
            ShowSecondRank.Value = item.Rank == 2;
            ShowThirdRank.Value = item.Rank == 3;
            ShowRankNum.Value = item.Rank > 3;
            // Legion rank types show the legion name in the name column; all other types show the
            // player name.
            if (item.RankType.IsIn(SGRankType.LEGION_RANK, SGRankType.LEGION_POWER_RANK))
            {
                Name.Value = item.LegionName.FormatColor(GetColor());
            }
            else
            {
                Name.Value = item.PlayerName.FormatColor(GetColor());
            }

            LegionName.Value = item.LegionName.FormatColor(GetColor());
            // Entries flagged as WaitItem leave the level blank.
            Level.Value = item.WaitItem ? string.Empty : item.PlayerLevel.ToString();
            RankTypeText.Value = item.GetShowField();
            if(item.RankType.IsIn(SGRankType.CYCLE_COUNT_CONSUME_RANK, SGRankType.CYCLE_COUNT_PAY_RANK))
            {
                // This overrides the field text set just above. For example, a Number of 30
                // against a leader Number of 120 gives 30 * 100 / 120 = 25, shown as a percentage.
                RankTypeText.Value = (item.Number * 100 / rank.GetRankItem(1).Number).ToInt().FormatPercent();
            }
            MemberType.Value = item.MemberType;
        }

        /// <summary>
        /// Maps the medal flags to a name color: red for first, magenta for second, cyan for third
        /// and white for everyone else. The result reflects the rank most recently written by
        /// Update.
        /// </summary>
        private Color GetColor()
        {
            if (ShowFirstRank)
            {
                return Color.red;
            }
            if (ShowSecondRank)
            {
                return Color.magenta;
            }
            if (ShowThirdRank)
            {
                return Color.cyan;
            }
            return Color.white;
        }
    }
}
