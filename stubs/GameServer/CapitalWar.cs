// Stand-in for the game's server: the capital war (CapitalWarRemoteService) over the world's four capitals (World.cs).
// Each capital is a target of the war, held as a capital is held on the map (by its NPC lord, all its shares, until a
// legion takes it), with its war's attack and defence ranks (SGRankType ..._CAPITAL_WAR_ATT/_DEF); nobody has applied.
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

        private bool AnswerCapitalWar(Session session, int protocol, List<object> args, ref int code, out object body)
        {
            body = null;
            switch (protocol)
            {
                case CapitalWarRemoteService.P_GetCapitalWar:
                    body = CapitalWarTargets();
                    return true;
            }
            return false;
        }

        // The war's targets: every capital, held by its NPC lord.
        private CapitalWarDTO CapitalWarTargets()
        {
            CapitalWarDTO dto = Blank.Of<CapitalWarDTO>();
            for (int i = 0; i < CAPITALS.Length; i++)
            {
                CapitalWarTargetDTO target = Blank.Of<CapitalWarTargetDTO>();
                target.itemID = CAPITALS[i][0];
                target.capital.capitalID = CAPITALS[i][0];
                target.capital.shares = ALL_SHARES;
                target.attRankType = (int)CAPITAL_WAR_RANKS[i][0];
                target.defRankType = (int)CAPITAL_WAR_RANKS[i][1];
                target.capitalApplyDTO.capitalTargetID = CAPITALS[i][0];
                target.warResult = null;
                dto.targets.Add(target);
            }
            return dto;
        }
    }
}
