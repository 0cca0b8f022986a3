/*
 * Folds one capacity value into four running totals (base, inc, pct, eff), chosen by its value
 * type, when dependent capacities are combined.
 */
namespace Assets.Src.Core.Framework.Domain
{
    public static class CapValueTypes
    {
        /// <summary>
        /// BASE and the three INC types add to their totals. RED, RED_PCT and RED_EFF subtract from
        /// inc, pct and eff. Any other type changes nothing. The totals are ref parameters, so the
        /// caller accumulates them across calls.
        /// </summary>
        public static void Count(this CapValueType self, int capacityValue, ref int baseValue, ref int incValue, ref int pctValue, ref int effValue)
        {
            switch (self){
                case CapValueType.BASE:
                    baseValue += capacityValue;
                    break;
                case CapValueType.INC:
                    incValue += capacityValue;
                    break;
                case CapValueType.INC_PCT:
                    pctValue += capacityValue;
                    break;
                case CapValueType.RED:
                    incValue -= capacityValue;
                    break;
                case CapValueType.RED_PCT:
                    pctValue -= capacityValue;
                    break;
                case CapValueType.INC_EFF:
                    effValue += capacityValue;
                    break;
                case CapValueType.RED_EFF:
                    effValue -= capacityValue;
                    break;
            }
        }
    }
}
