/*
 * Enum type in the shared server enum namespace, declared with no named members.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum ActivityRankType
    {
    }
}
