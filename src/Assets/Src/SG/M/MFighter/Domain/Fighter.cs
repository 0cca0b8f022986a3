/*
 * Interface for a fighter that is an item and also provides attributes. It exposes the fighter's
 * type, category, quality, count, single-unit power, avatar and ready image names, and attack
 * range type.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MBarracks.Domain;
using Assets.Src.SG.M.MCommon.Base.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MFighter.Domain
{
    public interface Fighter : Item, AttrProvider
    {
        FighterType Type { get; }

        FighterCategory Category { get; }

        FighterQuality Quality { get; }

        long Number { get; }

        long SinglePower { get; }

        string AvatarName { get; }

        string ReadyImgName { get; }

        AttackRangeType AttackRangeType { get; }
    }
}
