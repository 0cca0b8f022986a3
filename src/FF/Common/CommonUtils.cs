/*
 * Small shared helpers: a started Stopwatch and a hash combiner over any number of values.
 */
using System.Diagnostics;

namespace FF.Common
{
    public static class CommonUtils
    {
        /// <summary>
        /// 创建并启动一个计时器
        /// </summary>
        public static Stopwatch StartWatch()
        {
            return Stopwatch.StartNew();
        }

        /// <summary>
        /// 由若干值组合出散列码
        /// </summary>
        public static int ComputeHashCode(params object[] values)
        {
            unchecked
            {
                int hash = 17;
                if (values != null)
                {
                    for (int i = 0; i < values.Length; i++)
                    {
                        // Folds each value in as hash * 31 inside unchecked, so overflow wraps; a
                        // null array leaves 17, and a single null value gives 17 * 31 = 527.
                        hash = hash * 31 + (values[i] == null ? 0 : values[i].GetHashCode());
                    }
                }
                return hash;
            }
        }
    }
}
