/*
 * Client-side coliseum state built on a ColiseumModel: the current opponents, the winning streak,
 * the current and period rank, and whether a rank reward can be claimed. A full ColiseumDTO
 * refreshes all of these, while an opponent-list DTO replaces only the opponents.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MColiseum;
using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MColiseum.Domain
{
    class Coliseum : BasicItem<ColiseumModel>
    {
        /// <summary>
        /// Kept in the order the server sent; PlayerList sorts on every read.
        /// </summary>
        private IList<ColiseumPlayer> mPlayerList = new List<ColiseumPlayer>();

        public Coliseum(ColiseumModel model) : base(model)
        {

        }

        public void Update(ColiseumDTO dto)
        {
            dto.DebugDTO();
            Update(dto.opponentList);

            WinningStreak = dto.winningStreak;
            PeriodRank = dto.periodRank;
            Rank = dto.rank;
            CanGainReward = dto.rankAward;
        }

        public void Update(ColiseumOpponentListDTO dto)
        {
            // Cleared first so the list is replaced, not appended to; an empty DTO list leaves no
            // opponents.
            mPlayerList.Clear();
            dto.opponentList.Stream().ForEach(
                (ColiseumOpponentDTO playerDTO) =>
                {
                    mPlayerList.Add(new ColiseumPlayer(playerDTO));
                });
        }

        public IList<ColiseumPlayer> PlayerList
        {
            get
            {
                // Sorted by ascending rank: for example, ranks 12, 3 and 7 come out as 3, 7, 12.
                return mPlayerList.Stream().Sort((a, b) => { return a.Rank - b.Rank; }).ToList();
            }
        }

        public int WinningStreak
        {
            get;
            set;
        }

        public int PeriodRank
        {
            get;
            private set;
        }

        public int Rank
        {
            get;
            private set;
        }

        public bool InRewardRank
        {
            get
            {
                // With MinRewardRank 50, period ranks 1 to 50 qualify and 51 does not; 0 or below
                // counts as unranked.
                return PeriodRank > 0 && PeriodRank <= Model.MinRewardRank;
            }
        }

        public bool CanGainReward
        {
            get;
            set;
        }

        public override long ID
        {
            // Identity comes from the model's item ID, not from server data.
            get { return Model.ItemID; }
        }
    }
}
