/*
 * Comparison operators valued zero to five: LT, GR, EQ, NE, LE, GE.
 */
namespace Assets.Src.Core.Framework.Domain
{
    public enum CompareType
    {
        LT = 0, GR = 1,
        EQ = 2, NE = 3,
        LE = 4, GE = 5
    }
}
