// Stand-in for the game's server: ACTIVITY_PERIOD's soldier dial (SoldierDialRemoteService.P_Turn). A turn stops the
// dial's three columns each on one of its eight icons (the SOLDIER_DIAL_GRID ids 1153000001..1153000008) and pays the
// turn's award; a free turn spends one SOLDIER_DIAL_FREE_TIMES (a new player has none), a normal turn SDL$soldier_dial's
// normalCost in sycee, a ten-turn its multiCost for ten turns. The answer lists each turn's icons and award; the cost
// and the awards are pushed as resource changes.
using System.Collections.Generic;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;

namespace GameServer
{
    public partial class Answers
    {
        // SDL$soldier_dial's normalCost and multiCost (sycee); a ten-turn's turns; the dial's columns and icons.
        private const long DIAL_NORMAL_COST = 100;
        private const long DIAL_MULTI_COST = 900;
        private const int DIAL_MULTI_TIMES = 10;
        private const int DIAL_COLUMNS = 3;
        private const int DIAL_ICONS = 8;
        private const int DIAL_FIRST_GRID_ID = 1153000001;
        // What a turn pays (silver).
        private const long DIAL_AWARD_SILVER = 1000;

        private static readonly System.Random sDials = new System.Random();

        private bool AnswerSoldierDial(Session session, int protocol, List<object> args, ref int code, out object body)
        {
            body = null;
            if (protocol != SoldierDialRemoteService.P_Turn)
            {
                return false;
            }
            SoldierDialTurnType type = (SoldierDialTurnType)System.Convert.ToInt32(args[0]);
            ResourcesType costType = type == SoldierDialTurnType.FREE_TURN ? ResourcesType.SOLDIER_DIAL_FREE_TIMES : ResourcesType.SYCEE;
            long cost = type == SoldierDialTurnType.FREE_TURN ? 1 : type == SoldierDialTurnType.TEN_TURN ? DIAL_MULTI_COST : DIAL_NORMAL_COST;
            if (!Pay(session, costType, cost))
            {
                if (costType == ResourcesType.SYCEE)
                {
                    body = CostFail(costType, cost, ref code);
                }
                else
                {
                    code = NOT_ENOUGH;
                }
                return true;
            }
            SoldierDialResultDTO dto = Blank.Of<SoldierDialResultDTO>();
            for (int turn = 0; turn < (type == SoldierDialTurnType.TEN_TURN ? DIAL_MULTI_TIMES : 1); turn++)
            {
                SoldierDialResultItemDTO item = Blank.Of<SoldierDialResultItemDTO>();
                for (int column = 0; column < DIAL_COLUMNS; column++)
                {
                    lock (sDials)
                    {
                        item.gridList.Add(DIAL_FIRST_GRID_ID + sDials.Next(DIAL_ICONS));
                    }
                }
                item.award.awardList.Add(GainResource(session, ResourcesType.SILVER, DIAL_AWARD_SILVER));
                dto.itemList.Add(item);
            }
            body = dto;
            return true;
        }
    }
}
