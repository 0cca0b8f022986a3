/*
 * Extension methods that wrap any sequence in a Stream, sum numeric streams through LINQ and
 * forward some Stream calls to the instance methods of the same name; the second class adds linear
 * searches over any sequence.
 */
using System.Collections.Generic;
using FF.Common.Stream;

/// <summary>
/// 集合转流，以及数值流的求和
/// </summary>
public static class FFStreamExtensions
{
    public static Stream<T> Stream<T>(this IEnumerable<T> self)
    {
        return new Stream<T>(self);
    }

    /// <summary>
    /// This more specific overload returns a Stream as is instead of wrapping it again.
    /// </summary>
    public static Stream<T> Stream<T>(this Stream<T> self)
    {
        return self;
    }

    public static int Sum(this Stream<int> self)
    {
        // Works because Stream<T> is an IEnumerable<T>; an empty stream sums to 0, and the int and
        // long sums throw OverflowException when the total overflows.
        return System.Linq.Enumerable.Sum(self);
    }

    public static long Sum(this Stream<long> self)
    {
        return System.Linq.Enumerable.Sum(self);
    }

    public static float Sum(this Stream<float> self)
    {
        return System.Linq.Enumerable.Sum(self);
    }

    public static double Sum(this Stream<double> self)
    {
        return System.Linq.Enumerable.Sum(self);
    }

    /// <summary>
    /// 显式指定类型参数的调用形式 ToList&lt;T&gt;()
    /// </summary>
    public static IList<T> ToList<T>(this Stream<T> self)
    {
        // Instance methods win over extensions, so self.ToList here calls Stream.ToList and does
        // not recurse.
        return self.ToList();
    }

    public static Stream<T> Filter<T>(this Stream<T> self, System.Func<T, bool> predicate)
    {
        return self.Filter(predicate);
    }

    /// <summary>
    /// 显式指定类型参数的调用形式 ToDic&lt;T, TKey&gt;(keySelector)：值为元素本身
    /// </summary>
    public static Dictionary<TKey, T> ToDic<T, TKey>(this Stream<T> self, System.Func<T, TKey> keySelector)
    {
        return self.ToDic(keySelector);
    }

    public static Dictionary<TKey, TValue> ToDic<T, TKey, TValue>(this Stream<T> self, System.Func<T, TKey> keySelector, System.Func<T, TValue> valueSelector)
    {
        return self.ToDic(keySelector, valueSelector);
    }
}

/// <summary>
/// 列表查找
/// </summary>
public static partial class FFExtensions
{
    /// <summary>
    /// 第一个满足条件的元素的下标，没有时为 -1
    /// </summary>
    public static int SearchIndex<T>(this IEnumerable<T> self, System.Func<T, bool> predicate)
    {
        // A null sequence counts as empty instead of throwing.
        if (self == null)
        {
            return -1;
        }
        int index = 0;
        foreach (T item in self)
        {
            if (predicate(item))
            {
                return index;
            }
            index++;
        }
        return -1;
    }

    /// <summary>
    /// 第一个满足条件的元素，没有时为默认值
    /// </summary>
    public static T Search<T>(this IEnumerable<T> self, System.Func<T, bool> predicate)
    {
        if (self != null)
        {
            foreach (T item in self)
            {
                if (predicate(item))
                {
                    return item;
                }
            }
        }
        // For value types, a match equal to default(T), such as 0, cannot be told apart from no
        // match; SearchIndex returns -1 only when nothing matched.
        return default(T);
    }
}
