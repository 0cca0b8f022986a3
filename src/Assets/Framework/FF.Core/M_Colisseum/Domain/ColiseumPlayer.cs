/*
 * Turns a server opponent record into a player with a display name, player ID, level and power,
 * plus the opponent entry ID and the rank.
 */
using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MColiseum.Domain
{
    class ColiseumPlayer : BasicPlayer
    {
        public ColiseumPlayer(ColiseumOpponentDTO dto)
        {
            Update(dto);
        }

        public void Update(ColiseumOpponentDTO dto)
        {
            // Fields the opponent DTO lacks are passed as zeros, empty text, 1 or false.
            Update(NpcUtil.GetName(dto.name, dto.symbol), dto.playerID, 0, 0, dto.level, 0, 0, dto.power, 0, string.Empty, 1, 1, false);
            OpponentID = dto.id;
            Rank = dto.rank;
        }

        public long OpponentID
        {
            get;
            private set;
        }

        public int Rank
        {
            get;
            private set;
        }
    }
}
