/*
 * Hands out a separate counter per group under a lock: a group's first call returns 1, and each
 * later call returns one more.
 */
using System.Collections.Generic;

namespace FF.Common
{
    /// <summary>
    /// 按组分配的递增编号（每组从 1 开始），线程安全
    /// </summary>
    public static class IDs
    {
        private static readonly Dictionary<string, int> sLastIDs = new Dictionary<string, int>();

        public static int NewID(string group)
        {
            lock (sLastIDs)
            {
                int last;
                // Null maps to the empty-string group, and an unseen key leaves last at 0.
                sLastIDs.TryGetValue(group ?? string.Empty, out last);
                last++;
                sLastIDs[group ?? string.Empty] = last;
                return last;
            }
        }
    }
}
