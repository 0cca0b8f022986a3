/*
 * Attack range shapes horizontal, vertical, whole and single, valued zero to three.
 */
namespace Assets.Src.SG.M.MBarracks.Domain
{
    public enum AttackRangeType
    {
        HORIZONTAL = 0,
        VECTICAL = 1,
        WHOLE = 2,
        SINGLE = 3
    }
}
