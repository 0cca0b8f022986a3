// Stand-in for the game's server: the NPC cities, the capitals their NPC lords hold (the CAP$ models' holderName and
// holderLegionName) with their NPC guards (CapitalWar.cs), the lord holding the shares of the guards no legion took. A raid that beats a guard mails its raider an occupation
// report (TXT$capital_occupy, ROB_BATTLE_REPORT): the defender is the guard's NPC troop (NTR$normal_1_1, named by the
// client's NpcService from its model: the report carries no name of it), its three NFI$soldier_1 all lost, or at a
// capital a legion holds the station standing first there (its player and legion); the shares the raider's legion took
// from the NPC lord or that legion and what each now holds.
using System;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;

namespace GameServer
{
    public partial class World
    {
        private const int CAPITAL_OCCUPY_TEXT = 4;          // TextContentType.CAPITAL_OCCUPY (TXT$capital_occupy)
        private const int NPC_SOLDIER = 1026000001;         // NFI$soldier_1, NTR$normal_1_1's fighter at indexes 0 to 2
        private const int NPC_SOLDIERS_AT_AN_INDEX = 50;
        private const int NPC_TROOP_INDEXES = 3;

        // The shares of a capital its NPC lord still holds: those of its guards no legion took.
        private int NpcShares(int index)
        {
            int shares = 0;
            LegionInfoDTO[] taken = TakenGuards(index);
            for (int i = 0; i < taken.Length; i++)
            {
                shares += taken[i] == null ? GUARD_SHARES[i] : 0;
            }
            return shares;
        }

        // The raider's report of a guard it beat at the capital of that index (its legion's shares as they are now):
        // the NPC's, or of a legion's guard (payer) the station standing first there, its player and legion.
        private MailDTO RaidReport(PlayerRecord raider, QuestDTO quest, int index, int guard, LegionInfoDTO legion, LegionInfoDTO payer)
        {
            TextWorldBattleRecordDTO record = Blank.Of<TextWorldBattleRecordDTO>();
            record.attackPlace = TextPlace(CityOf(raider.PlayerID));
            record.defendPlace = TextPlace(quest.target);
            TextBattleResultDTO battle = Blank.Of<TextBattleResultDTO>();
            battle.attacker = TroopsResult(raider, quest.troops);
            battle.attacker.legionName = legion.name;
            QuestDTO station = payer == null ? null : Answers.ListOf(mStationsAt, CAPITALS[index][0]).Find(q => q.state == (int)QuestState.EXECUTE);
            if (station != null)
            {
                battle.defender = TroopsResult(mCities.Find(c => c.PlayerID == station.playerID), station.troops);
                battle.defender.legionName = payer.name;
            }
            else
            {
                battle.defender.name = null;
                battle.defender.symbol = null;
                battle.defender.itemID = NPC_GUARD_TROOP;
            }
            for (int i = 0; station == null && i < NPC_TROOP_INDEXES; i++)
            {
                TextBattlerResultDTO b = Blank.Of<TextBattlerResultDTO>();
                b.itemID = NPC_SOLDIER;
                b.lossNumber = NPC_SOLDIERS_AT_AN_INDEX;
                battle.defender.battlers.Add(b);
            }
            battle.winCamp = (int)Camp.ATTACK;
            battle.createAt = DateTime.Now.GetTime();
            TextCapitalSharesDTO shares = Blank.Of<TextCapitalSharesDTO>();
            shares.capital = CAPITALS[index][0];
            shares.gainer = legion;
            shares.shares = GUARD_SHARES[guard];
            shares.payer = payer ?? shares.payer;
            shares.payerShares = payer == null ? NpcShares(index) : 0;
            LegionInfoDTO[] taken = TakenGuards(index);
            for (int i = 0; i < taken.Length; i++)
            {
                shares.gainerShares += taken[i] != null && taken[i].id == legion.id ? GUARD_SHARES[i] : 0;
                shares.payerShares += payer != null && taken[i] != null && taken[i].id == payer.id ? GUARD_SHARES[i] : 0;
            }
            TextAttributeDTO r = Blank.Of<TextAttributeDTO>();
            r.key = (int)TextParamAttribute.WORLD_BATTLE_RECORD;
            r.worldBattleRecord = record;
            TextAttributeDTO b2 = Blank.Of<TextAttributeDTO>();
            b2.key = (int)TextParamAttribute.BATTLE_RESULT;
            b2.battleResult = battle;
            TextAttributeDTO s = Blank.Of<TextAttributeDTO>();
            s.key = (int)TextParamAttribute.CAPITAL_SHARES;
            s.capitalShares = shares;
            return Report(raider, CAPITAL_OCCUPY_TEXT, r, b2, s);
        }
    }
}
