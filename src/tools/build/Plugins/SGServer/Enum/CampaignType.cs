/*
 * Two campaign kinds: NORMAL at 0 (the default), EQUIP at 1.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum CampaignType
    {
        NORMAL = 0,
        EQUIP = 1,
    }
}
