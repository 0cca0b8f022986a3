/*
 * One named value, GAIN_LOW_CHAPTER_AWARD, which is 0 and the default.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum CampaignActionType
    {
        GAIN_LOW_CHAPTER_AWARD = 0,
    }
}
