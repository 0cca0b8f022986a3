/*
 * A lazy wrapper over an IEnumerable<T>: each intermediate operation returns a new Stream around a
 * composed LINQ query, and only terminal operations or direct enumeration run it. Nothing is
 * cached, so enumerating the same Stream twice runs the pipeline, its Peek actions and the source
 * again. Terminal operations that may find nothing report it through Optional instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace FF.Common.Stream
{
    /// <summary>
    /// 集合的流式操作（惰性求值；结束操作时才遍历）
    /// </summary>
    public class Stream<T> : IEnumerable<T>
    {
        private readonly IEnumerable<T> mSource;

        public Stream(IEnumerable<T> source)
        {
            // A null source becomes an empty sequence, so no operation needs its own null check on
            // mSource.
            mSource = source ?? Enumerable.Empty<T>();
        }

        public static Stream<T> Of(params T[] items)
        {
            return new Stream<T>(items);
        }

        public static Stream<T> Of(IEnumerable<T> items)
        {
            return new Stream<T>(items);
        }

        public static Stream<T> Empty()
        {
            return new Stream<T>(Enumerable.Empty<T>());
        }

        // ---------------- 中间操作 ----------------

        public Stream<T> Filter(Func<T, bool> predicate)
        {
            return new Stream<T>(mSource.Where(predicate));
        }

        public Stream<TResult> Map<TResult>(Func<T, TResult> mapper)
        {
            return new Stream<TResult>(mSource.Select(mapper));
        }

        public Stream<TResult> FlatMap<TResult>(Func<T, IEnumerable<TResult>> mapper)
        {
            // A mapper that returns null contributes no elements instead of failing during
            // enumeration.
            return new Stream<TResult>(mSource.SelectMany(i => mapper(i) ?? Enumerable.Empty<TResult>()));
        }

        public Stream<TResult> FlapMap<TResult>(Func<T, IEnumerable<TResult>> mapper)
        {
            return FlatMap(mapper);
        }

        public Stream<T> Peek(Action<T> action)
        {
            // The action runs when an element is pulled, once per enumeration; after a later
            // Limit(2), only two elements ever reach it.
            return new Stream<T>(mSource.Select(i =>
            {
                action(i);
                return i;
            }));
        }

        /// <summary>
        /// 按比较器稳定排序
        /// </summary>
        public Stream<T> Sort(Comparison<T> comparison)
        {
            // OrderBy is stable, so elements that compare equal keep their source order; the whole
            // source is buffered when enumeration starts.
            return new Stream<T>(mSource.OrderBy(i => i, Comparer<T>.Create(comparison)));
        }

        public Stream<T> Sort(IComparer<T> comparer)
        {
            return new Stream<T>(mSource.OrderBy(i => i, comparer));
        }

        public Stream<T> Sort()
        {
            // Uses Comparer<T>.Default, so a T that is not comparable throws once the sort is
            // enumerated.
            return new Stream<T>(mSource.OrderBy(i => i));
        }

        public Stream<T> Concat(IEnumerable<T> other)
        {
            return new Stream<T>(mSource.Concat(other ?? Enumerable.Empty<T>()));
        }

        public Stream<T> Skip(int count)
        {
            // A count of zero or less skips nothing.
            return new Stream<T>(mSource.Skip(count));
        }

        public Stream<T> Limit(long count)
        {
            // Larger counts are clamped before the cast so it cannot wrap: Limit(5000000000) takes
            // at most int.MaxValue items, and zero or a negative count yields none.
            return new Stream<T>(mSource.Take((int)Math.Min(count, int.MaxValue)));
        }

        public Stream<T> Distinct()
        {
            return new Stream<T>(mSource.Distinct());
        }

        public Stream<T> Reverse()
        {
            return new Stream<T>(mSource.Reverse());
        }

        // ---------------- 结束操作 ----------------

        public void ForEach(Action<T> action)
        {
            // Copying to a list first finishes the whole pipeline before the first action runs, so
            // an action may change the underlying collection without breaking the loop.
            foreach (T item in mSource.ToList())
            {
                action(item);
            }
        }

        public IList<T> ToList()
        {
            return new List<T>(mSource);
        }

        public T[] ToArray()
        {
            return mSource.ToArray();
        }

        public HashSet<T> ToSet()
        {
            return new HashSet<T>(mSource);
        }

        public Dictionary<TKey, T> ToDic<TKey>(Func<T, TKey> keySelector)
        {
            return ToDic(keySelector, i => i);
        }

        /// <summary>
        /// 转成字典，键重复时后者覆盖前者
        /// </summary>
        public Dictionary<TKey, TValue> ToDic<TKey, TValue>(Func<T, TKey> keySelector, Func<T, TValue> valueSelector)
        {
            Dictionary<TKey, TValue> dic = new Dictionary<TKey, TValue>();
            foreach (T item in mSource)
            {
                // A null key makes the indexer throw ArgumentNullException.
                dic[keySelector(item)] = valueSelector(item);
            }
            return dic;
        }

        public Optional<T> GetFirst()
        {
            foreach (T item in mSource)
            {
                // Returns on the first element, so at most one element is pulled through the
                // pipeline.
                return new Optional<T>(item);
            }
            return default(Optional<T>);
        }

        public Optional<T> GetFirst(Func<T, bool> predicate)
        {
            // Filter stays lazy, so evaluation stops at the first match.
            return Filter(predicate).GetFirst();
        }

        public Optional<T> GetLast()
        {
            // The whole sequence is walked, and the last value seen wins.
            Optional<T> last = default(Optional<T>);
            foreach (T item in mSource)
            {
                last = new Optional<T>(item);
            }
            return last;
        }

        public bool MatchAny(Func<T, bool> predicate)
        {
            return mSource.Any(predicate);
        }

        public bool MatchAll(Func<T, bool> predicate)
        {
            // On an empty stream MatchAll is true, while MatchAny is false and MatchNone is true.
            return mSource.All(predicate);
        }

        public bool MatchNone(Func<T, bool> predicate)
        {
            return !mSource.Any(predicate);
        }

        public int Count()
        {
            return mSource.Count();
        }

        public int StreamCount()
        {
            return mSource.Count();
        }

        public int Count(Func<T, bool> predicate)
        {
            return mSource.Count(predicate);
        }

        public Optional<T> Min(Comparison<T> comparison)
        {
            bool has = false;
            T min = default(T);
            foreach (T item in mSource)
            {
                // !has makes the first element the starting minimum without comparing it against
                // default(T); the strict < keeps the first of tied values, so for 3,1,1 the first
                // 1 is returned.
                if (!has || comparison(item, min) < 0)
                {
                    min = item;
                    has = true;
                }
            }
            return has ? new Optional<T>(min) : default(Optional<T>);
        }

        /// <summary>
        /// 按默认比较的最小值
        /// </summary>
        public Optional<T> Min()
        {
            return Min(Comparer<T>.Default.Compare);
        }

        /// <summary>
        /// 按默认比较的最大值
        /// </summary>
        public Optional<T> Max()
        {
            return Max(Comparer<T>.Default.Compare);
        }

        public Optional<T> Max(Comparison<T> comparison)
        {
            bool has = false;
            T max = default(T);
            foreach (T item in mSource)
            {
                // Mirrors Min with a strict >, so the first of several equal maxima is kept.
                if (!has || comparison(item, max) > 0)
                {
                    max = item;
                    has = true;
                }
            }
            return has ? new Optional<T>(max) : default(Optional<T>);
        }

        public Optional<T> Reduce(Func<T, T, T> accumulator)
        {
            bool has = false;
            T acc = default(T);
            foreach (T item in mSource)
            {
                // The first element seeds the accumulator: [2,3,4] with (a,b)=>a+b gives 2, then
                // 5, then 9, and a single element is returned without calling the accumulator.
                acc = has ? accumulator(acc, item) : item;
                has = true;
            }
            return has ? new Optional<T>(acc) : default(Optional<T>);
        }

        public TResult Reduce<TResult>(TResult seed, Func<TResult, T, TResult> accumulator)
        {
            // An empty stream returns the seed unchanged.
            return mSource.Aggregate(seed, accumulator);
        }

        /// <summary>
        /// 按键分组（保持原有顺序）
        /// </summary>
        public Dictionary<TKey, IList<T>> GroupBy<TKey>(Func<T, TKey> keySelector)
        {
            Dictionary<TKey, IList<T>> groups = new Dictionary<TKey, IList<T>>();
            foreach (T item in mSource)
            {
                // Each list keeps items in source order; a null key throws from the dictionary
                // lookup.
                TKey key = keySelector(item);
                IList<T> list;
                if (!groups.TryGetValue(key, out list))
                {
                    list = new List<T>();
                    groups.Add(key, list);
                }
                list.Add(item);
            }
            return groups;
        }

        public int Sum(Func<T, int> selector)
        {
            // An empty stream sums to 0; the int and long overloads throw OverflowException on
            // overflow.
            return mSource.Sum(selector);
        }

        public long Sum(Func<T, long> selector)
        {
            return mSource.Sum(selector);
        }

        public float Sum(Func<T, float> selector)
        {
            return mSource.Sum(selector);
        }

        public double Sum(Func<T, double> selector)
        {
            return mSource.Sum(selector);
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Enumerating the Stream runs the pipeline, which lets foreach and LINQ consume it
            // directly.
            return mSource.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
