// Stand-in for the game's server: capital raids (WorldRemoteService.P_RaidCapital) and the capital war
// (CapitalWarRemoteService) over the world's four capitals (World.cs). A player of a legion raids a capital's NPC guard
// (CGU$..., its troop NTR$normal_1_1) with a march like a mine's; arrived, the guard's shares are the legion's, and a
// legion with half a capital's shares or more holds it (its last raider the lord). Each capital is a target of the war,
// held by its NPC lord (all its shares) or the legion holding it, with its war's attack and defence ranks
// (SGRankType ..._CAPITAL_WAR_ATT/_DEF); a player of a legion applies with its capital war form for a capital a legion
// holds, and may cancel.
using System;
using System.Collections.Generic;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;

namespace GameServer
{
    public partial class World
    {
        private const int ALL_SHARES = 10000;   // a holder's shares in hundredths of a percent
        // Each capital's (as CAPITALS orders them) attack and defence rank of its war.
        private static readonly SGRankType[][] CAPITAL_WAR_RANKS =
        {
            new[] { SGRankType.LUO_YANG_CAPITAL_WAR_ATT, SGRankType.LUO_YANG_CAPITAL_WAR_DEF },
            new[] { SGRankType.XU_CHANG_CAPITAL_WAR_ATT, SGRankType.XU_CHANG_CAPITAL_WAR_DEF },
            new[] { SGRankType.CHENG_DU_CAPITAL_WAR_ATT, SGRankType.CHENG_DU_CAPITAL_WAR_DEF },
            new[] { SGRankType.JIAN_YE_CAPITAL_WAR_ATT, SGRankType.JIAN_YE_CAPITAL_WAR_DEF },
        };

        private const int NPC_GUARD_TROOP = 1028000001;  // NTR$normal_1_1
        private const long NPC_GUARD_POWER = 300;        // its power
        private const long RAID_ENERGY = 2;             // CGU$...'s WORLD_CAPITAL_RAID_BATTLE_START
        // capital index -> each guard's (as GUARDS orders them) legion that took it (null: its NPC guard holds it)
        private readonly Dictionary<int, LegionInfoDTO[]> mTakenGuards = new Dictionary<int, LegionInfoDTO[]>();
        // capital index -> the lord of the legion holding it (its last raider)
        private readonly Dictionary<int, PlayerRecord> mLords = new Dictionary<int, PlayerRecord>();
        // a raid's march -> the guard it raids
        private readonly Dictionary<QuestDTO, int> mRaidedGuards = new Dictionary<QuestDTO, int>();
        // capital item ID -> the players applied for its war
        private readonly Dictionary<int, List<long>> mApplied = new Dictionary<int, List<long>>();

        // The player's legion (Answers: Legions.cs), null when it is in none.
        public Func<PlayerRecord, LegionInfoDTO> LegionOf;

        private bool AnswerCapitalWar(Session session, int protocol, List<object> args, ref int code, out object body)
        {
            body = null;
            switch (protocol)
            {
                case CapitalWarRemoteService.P_GetCapitalWar:
                    body = CapitalWarTargets(session.Player);
                    return true;
                case CapitalWarRemoteService.P_Apply:
                case CapitalWarRemoteService.P_CancelApply:
                    body = Apply(session.Player, Convert.ToInt32(args[0]), protocol == CapitalWarRemoteService.P_Apply, ref code);
                    if (body != null) lock (this) body = KeepApplyForm(session, Convert.ToInt32(args[0]), args.Count > 1 ? (EmbattledDTO)args[1] : null, protocol == CapitalWarRemoteService.P_Apply, (CapitalWarApplyDTO)body, ref code);
                    return true;
                case WorldRemoteService.P_RaidCapital:
                    Raid(session, Convert.ToInt32(args[0]), Convert.ToInt32(args[2]), (EmbattledDTO)args[3], ref code);
                    return true;
            }
            return AnswerGroupWar(session, protocol, args, ref code, out body);
        }

        // The war's targets: every capital, held by its NPC lord or a legion.
        private CapitalWarDTO CapitalWarTargets(PlayerRecord p)
        {
            CapitalWarDTO dto = Blank.Of<CapitalWarDTO>();
            lock (this)
            {
                for (int i = 0; i < CAPITALS.Length; i++)
                {
                    CapitalWarTargetDTO target = Blank.Of<CapitalWarTargetDTO>();
                    target.itemID = CAPITALS[i][0];
                    target.capital.capitalID = CAPITALS[i][0];
                    int shares;
                    LegionInfoDTO holder = Holder(i, out shares);
                    target.capital.shares = holder == null ? ALL_SHARES : shares;
                    target.capital.legionInfo = holder ?? target.capital.legionInfo;
                    target.attRankType = (int)CAPITAL_WAR_RANKS[i][0];
                    target.defRankType = (int)CAPITAL_WAR_RANKS[i][1];
                    target.applied = Applied(CAPITALS[i][0]).Contains(p.PlayerID);
                    target.capitalApplyDTO = ApplyCount(p, CAPITALS[i][0]);
                    CapitalWarResultDTO result;
                    target.warResult = mWarResults.TryGetValue(CAPITALS[i][0], out result) ? result : null;
                    dto.targets.Add(target);
                }
            }
            return dto;
        }

        private List<long> Applied(int capitalID)
        {
            return Answers.ListOf(mApplied, capitalID);
        }

        private CapitalWarApplyDTO ApplyCount(PlayerRecord p, int capitalID)
        {
            CapitalWarApplyDTO dto = Blank.Of<CapitalWarApplyDTO>();
            dto.capitalTargetID = capitalID;
            LegionInfoDTO legion = LegionOf(p);
            foreach (long id in Applied(capitalID))
            {
                dto.allApplyNum++;
                PlayerRecord a = mCities.Find(c => c.PlayerID == id);
                if (legion != null && a != null && LegionOf(a) != null && LegionOf(a).id == legion.id)
                {
                    dto.legionApplyNum++;
                }
            }
            return dto;
        }

        // A player of a legion applies for (or cancels) the war of a capital a legion holds.
        private CapitalWarApplyDTO Apply(PlayerRecord p, int capitalID, bool apply, ref int code)
        {
            lock (this)
            {
                int index = Array.FindIndex(CAPITALS, c => c[0] == capitalID);
                int shares;
                if (index < 0 || Holder(index, out shares) == null)
                {
                    code = NO_SUCH_PLACE;
                    return null;
                }
                if (LegionOf(p) == null)
                {
                    code = Answers.NOT_IN_LEGION;
                    return null;
                }
                if (mWarStage != ActivityState.APPLY)
                {
                    code = NOT_WAR_STAGE;
                    return null;
                }
                Applied(capitalID).Remove(p.PlayerID);
                if (apply)
                {
                    Applied(capitalID).Add(p.PlayerID);
                }
                return ApplyCount(p, capitalID);
            }
        }

        private LegionInfoDTO[] TakenGuards(int index)
        {
            LegionInfoDTO[] taken;
            if (!mTakenGuards.TryGetValue(index, out taken))
            {
                taken = new LegionInfoDTO[GUARDS.Length];
                mTakenGuards[index] = taken;
            }
            return taken;
        }

        // The legion holding half a capital's shares or more (and its shares), null while its NPC lord holds it.
        private LegionInfoDTO Holder(int index, out int shares)
        {
            LegionInfoDTO[] taken = TakenGuards(index);
            foreach (LegionInfoDTO legion in taken)
            {
                shares = 0;
                for (int i = 0; i < taken.Length; i++)
                {
                    shares += legion != null && taken[i] != null && taken[i].id == legion.id ? GUARD_SHARES[i] : 0;
                }
                if (shares * 2 >= ALL_SHARES)
                {
                    return legion;
                }
            }
            shares = 0;
            return null;
        }

        // The capital as its holder and guards stand: the legion's lord, the guards still the NPC's with their troops
        // (a held capital's guards are its stations: the client reads them as players').
        private void Hold(int index, CapitalDTO dto)
        {
            int shares;
            LegionInfoDTO holder = Holder(index, out shares);
            if (holder != null)
            {
                dto.lord = Answers.RoleDTO(mLords[index]);
                dto.lord.legion = holder; // CAPITAL offers stationing to the holder's players
                dto.lordLegion = holder;
                dto.lordShares = shares;
            }
            else
            {
                dto.lordShares = NpcShares(index);
            }
            LegionInfoDTO[] taken = TakenGuards(index);
            for (int i = dto.guards.Count - 1; i >= 0; i--)
            {
                if (taken[i] != null || holder != null)
                {
                    dto.guards.RemoveAt(i);
                    continue;
                }
                dto.guards[i].troops = NpcGuardTroops();
            }
            StationGuards(index, dto);
        }

        // An NPC guard's troop as its model NTR$normal_1_1 gives it: its power and NFI$soldier_1 on its three front points.
        private static TroopsThumbDTO NpcGuardTroops()
        {
            TroopsThumbDTO troops = Blank.Of<TroopsThumbDTO>();
            troops.itemID = NPC_GUARD_TROOP;
            troops.level = 1;
            troops.power = NPC_GUARD_POWER;
            for (int i = 0; i < NPC_TROOP_INDEXES; i++)
            {
                FighterThumbDTO f = Blank.Of<FighterThumbDTO>();
                f.index = i;
                f.itemID = NPC_SOLDIER;
                f.number = NPC_SOLDIERS_AT_AN_INDEX;
                f.maxNumber = NPC_SOLDIERS_AT_AN_INDEX;
                f.star = 1;
                troops.form.indexes.Add(f);
                troops.form.number += f.number;
            }
            troops.form.maxNumber = troops.form.number;
            return troops;
        }

        // A march of the form of a player of a legion to raid a capital's guard.
        private void Raid(Session session, int capitalID, int guardID, EmbattledDTO embattled, ref int code)
        {
            PlayerRecord p = session.Player;
            lock (this)
            {
                int index = Array.FindIndex(CAPITALS, c => c[0] == capitalID);
                int guard = Array.IndexOf(GUARDS, guardID);
                LegionInfoDTO taken = index < 0 || guard < 0 ? null : TakenGuards(index)[guard];
                if (index < 0 || guard < 0 || (taken != null && (LegionOf(p) == null || taken.id == LegionOf(p).id)))
                {
                    code = NO_SUCH_PLACE;
                    return;
                }
                if (LegionOf(p) == null)
                {
                    code = Answers.NOT_IN_LEGION;
                    return;
                }
                int slot = FreeQuestSlot(p, embattled, ref code);
                if (slot == 0)
                {
                    return;
                }
                if (!Spend(session, RAID_ENERGY, ref code))
                {
                    return;
                }
                QuestDTO quest = SetOut(session, slot, QuestType.CAPITAL_RAID, Place(CAPITALS[index][2], CAPITALS[index][3]), embattled);
                mRaidedGuards[quest] = guard; // read when the raid arrives, on the world's clock under this lock
                Raiding(session, index, quest);
            }
        }

        // A raid arrived: the guard's shares are the raider's legion's (the raider its lord once it holds the capital).
        private void Raided(QuestDTO quest)
        {
            int index = Array.FindIndex(CAPITALS, c => c[0] == quest.target.itemID);
            PlayerRecord raider = mCities.Find(c => c.PlayerID == quest.playerID);
            LegionInfoDTO legion = LegionOf(raider);
            LegionInfoDTO taken = TakenGuards(index)[mRaidedGuards[quest]];
            if (legion != null && (taken == null || taken.id != legion.id))
            {
                TakenGuards(index)[mRaidedGuards[quest]] = legion;
                Mail(raider.PlayerID, RaidReport(raider, quest, index, mRaidedGuards[quest], legion, taken));
                int shares;
                LegionInfoDTO holder = Holder(index, out shares);
                if (holder != null && holder.id == legion.id)
                {
                    mLords[index] = raider;
                }
            }
            mRaidedGuards.Remove(quest);
        }
    }
}
