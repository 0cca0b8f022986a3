/*
 * Adds a Compare extension that applies the chosen relational operator to two longs, so
 * CompareType.LE.Compare(3, 5) is true and GR.Compare(3, 5) is false. Any enum value not listed
 * yields false.
 */
namespace Assets.Src.Core.Framework.Domain {
    internal static class CompareTypes {
        public static bool Compare(this CompareType self, long a, long b)
        {
            switch (self) {
            case CompareType.LT:
                return a < b;
            case CompareType.GR:
                return a > b;
            case CompareType.EQ:
                return a == b;
            case CompareType.LE:
                return a <= b;
            case CompareType.GE:
                return a >= b;
            case CompareType.NE:
                return a != b;
            default:
                return false;
            }
        }
    }
}
