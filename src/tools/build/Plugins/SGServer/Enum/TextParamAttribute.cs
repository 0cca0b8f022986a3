/*
 * Five text parameter kinds numbered 0 to 4, BATTLE_RESULT at 0 being the default.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum TextParamAttribute
    {
        BATTLE_RESULT = 0,
        WORLD_BATTLE_RECORD = 1,
        RECONNOITRE_REPORT = 2,
        CAPITAL_SHARES = 3,
        SHARE_MAIL = 4,
    }
}
