/*
 * Adds collection mapping, filtering, removal and membership helpers, plus Unix-epoch millisecond
 * conversions, to the shared FFExtensions class.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 集合与时间的常用扩展
/// </summary>
public static partial class FFExtensions
{
    /// <summary>
    /// UTC epoch shared by GetTime and TimeToDateTime.
    /// </summary>
    private static readonly DateTime EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Negates IsIn, so a null values array counts as not in.
    /// </summary>
    public static bool IsNotIn<T>(this T self, params T[] values)
    {
        return !IsIn(self, values);
    }

    /// <summary>
    /// 逐个转换成新列表
    /// </summary>
    public static List<TResult> MapToList<T, TResult>(this IEnumerable<T> self, Func<T, TResult> mapper)
    {
        List<TResult> result = new List<TResult>();
        // A null source gives an empty list.
        if (self != null)
        {
            foreach (T item in self)
            {
                result.Add(mapper(item));
            }
        }
        return result;
    }

    /// <summary>
    /// 把满足 filter 的元素逐个转换成新列表
    /// </summary>
    public static List<TResult> MapToList<T, TResult>(this IEnumerable<T> self, Func<T, TResult> mapper, Func<T, bool> filter)
    {
        List<TResult> result = new List<TResult>();
        if (self != null)
        {
            foreach (T item in self)
            {
                if (filter(item))
                {
                    result.Add(mapper(item));
                }
            }
        }
        return result;
    }

    /// <summary>
    /// 逐个转换成新数组
    /// </summary>
    public static TResult[] MapToArray<T, TResult>(this IEnumerable<T> self, Func<T, TResult> mapper)
    {
        return MapToList(self, mapper).ToArray();
    }

    /// <summary>
    /// 用分隔符连接各元素的字符串
    /// </summary>
    public static string ToString<T>(this IEnumerable<T> self, string separator)
    {
        // A null sequence gives an empty string; string.Join writes null elements as empty
        // strings.
        return self == null ? string.Empty : string.Join(separator, self);
    }

    /// <summary>
    /// 满足条件的元素组成的新列表（原列表不变）
    /// </summary>
    public static IList<T> Filter<T>(this IList<T> self, Func<T, bool> predicate)
    {
        List<T> result = new List<T>();
        // self must not be null; foreach over it throws otherwise.
        foreach (T item in self)
        {
            if (predicate(item))
            {
                result.Add(item);
            }
        }
        return result;
    }

    /// <summary>
    /// 移除所有满足条件的元素，返回移除的个数
    /// </summary>
    public static int RemoveWhere<T>(this IList<T> self, Func<T, bool> predicate)
    {
        int count = 0;
        // Walks backwards so RemoveAt never shifts elements not yet checked; removing index 2 of 5
        // leaves indices 0 and 1 where they were.
        for (int i = self.Count - 1; i >= 0; i--)
        {
            if (predicate(self[i]))
            {
                self.RemoveAt(i);
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// 自 1970-01-01 UTC 起的毫秒数
    /// </summary>
    public static long GetTime(this DateTime self)
    {
        // Local and Unspecified values are converted to UTC first, with Unspecified treated as
        // local; fractional milliseconds are truncated toward zero.
        return (long)(self.ToUniversalTime() - EPOCH).TotalMilliseconds;
    }

    /// <summary>
    /// 由毫秒数（自 1970-01-01 UTC 起）得到本地时间
    /// </summary>
    public static DateTime TimeToDateTime(this long self)
    {
        // 0 yields the epoch shown in the machine's local zone.
        return EPOCH.AddMilliseconds(self).ToLocalTime();
    }
}
