/*
 * Keeps TData items in two linked forms: an ordered list for index access, sorting and iteration,
 * and a dictionary keyed by each item's GetKey for lookup and removal. Update and UpdateAsync
 * match the items to a list of source values by position. They reuse existing items, create extra
 * ones with the creater callback, trim surplus items from the end and rebuild the key index.
 * UpdateAsync does the same work as a job that yields between steps, and it cancels any earlier
 * job first. Dispose releases both containers and sets a flag the running job checks.
 */
using System;
using System.Collections.Generic;
using FF.Worker;

namespace Assets.Src.Core.Common
{
    public class DataSet<TKey, TData> : IDisposable where TData : Keyable<TKey>
    {
        /// <summary>
        /// Set only by Dispose; DoUpdateAsync checks it after each yield so a running job stops
        /// instead of using the released containers.
        /// </summary>
        private bool mDisposed = false;
        /// <summary>
        /// The job from the latest UpdateAsync call, kept so the next call can cancel it before
        /// starting another.
        /// </summary>
        private Job             updateJob;

        public DataSet()
        { }

        public bool Disposed
        {
            get { return mDisposed; }
        }

        public int Count
        {
            get { return mDataList.Count; }
        }

        public bool IsNotBlank()
        {
            return mDataList.IsNotBlank();
        }

        public bool IsBlank()
        {
            return mDataList.IsBlank();
        }

        /// <summary>
        /// Example: with 5 items and 3 values, items 0-2 go through the updater and are indexed,
        /// then items 3-4 are removed; with 2 items and 4 values, items 0-1 are updated and values
        /// 2-3 are passed to creater and appended. Keys are read after the updater runs, and a
        /// duplicate key makes Dictionary.Add throw.
        /// </summary>
        public void Update<TValue>(IList<TValue> valueList, Func<TValue, TData> creater, Action<TData, TValue> updater = null)
        {
            // The index is rebuilt from nothing, so trimmed items never keep an entry.
            mDataDic.Clear();

            if (valueList.IsBlank())
            {
                mDataList.Clear();
                return;
            }

            int minCount = Math.Min(valueList.Count, mDataList.Count);

            for (int i = 0; i < minCount; i++)
            {
                TData data = mDataList[i];
                if (updater.IsNotNull())
                {
                    updater(data, valueList[i]);
                }

                mDataDic.Add(data.GetKey(), data);
            }

            int diff = valueList.Count - mDataList.Count;
            if (diff > 0)
            {
                for (int i = 0; i < diff; i++)
                {
                    TData data = creater(valueList[i + minCount]);
                    mDataList.Add(data);
                    mDataDic.Add(data.GetKey(), data);
                }
            }
            else if (diff < 0)
            {
                int moveAbs = Math.Abs(diff);
                // Surplus items come off the tail; they were not re-added to the cleared index.
                mDataList.RemoveRange(mDataList.Count - moveAbs, moveAbs);
            }
        }

        /// <summary>
        /// Returns the new job so callers can yield on it until the work finishes.
        /// </summary>
        public Yieldable UpdateAsync<TValue>(IList<TValue> valueList, Func<TValue, TData> creater, Action<TData, TValue> updater = null)
        {
            if (updateJob.IsNotNull())
            {
                updateJob.Cancel();
                updateJob = null;
            }

            updateJob = DoUpdateAsync(valueList, creater, updater).RunAsJob();

            return updateJob;
        }

        /// <summary>
        /// 异步数据填充协程
        /// </summary>
        private IEnumerator<Yieldable> DoUpdateAsync<TValue>(IList<TValue> valueList, Func<TValue, TData> creater, Action<TData, TValue> updater = null)
        {
            mDataDic.Clear();

            if (valueList.IsBlank())
            {
                mDataList.Clear();
            }
            else
            {
                // Same work as Update, but it yields after each updater call (only when an updater
                // is given) and after each created item, which spreads large lists over several
                // job steps.
                int minCount = Math.Min(valueList.Count, mDataList.Count);

                {
                    int i = 0;
                    while (i < minCount)
                    {
                        TData data = mDataList[i];
                        if (updater.IsNotNull())
                        {
                            updater(data, valueList[i]);
                            yield return null;
                        }

                        // Dispose may have run during the yield; stopping here leaves the index
                        // holding only the items handled so far.
                        if (mDisposed)
                        {
                            yield break;
                        }
                        mDataDic.Add(data.GetKey(), data);

                        ++i;
                    }
                }

                {
                    int diff = valueList.Count - mDataList.Count;
                    if (diff > 0)
                    {
                        int i = 0;
                        while (i < diff)
                        {
                            if (mDisposed)
                            {
                                yield break;
                            }
                            TData data = creater(valueList[i + minCount]);
                            mDataList.Add(data);
                            mDataDic.Add(data.GetKey(), data);
                            yield return null;

                            ++i;
                        }
                    }
                    else if (diff < 0)
                    {
                        int moveAbs = Math.Abs(diff);
                        mDataList.RemoveRange(mDataList.Count - moveAbs, moveAbs);
                    }
                }
            }

            yield return null;
        }

        /// <summary>
        /// Removing the same-key entry first keeps keys unique; the new item then goes to the end
        /// of the list rather than taking the old position.
        /// </summary>
        public void AddData(TData data)
        {
            if (HasData(data.GetKey()))
                RemoveData(data.GetKey());

            mDataList.Add(data);
            mDataDic.Add(data.GetKey(), data);
        }

        public void InsertData(int index, TData data)
        {
            if (HasData(data.GetKey()))
                RemoveData(data.GetKey());

            // Valid positions are 0 through Count inclusive; outside that range nothing is
            // inserted, though a same-key entry has already been removed.
            if (index >= 0 && index <= mDataList.Count)
            {
                mDataList.Insert(index, data);
                mDataDic.Add(data.GetKey(), data);
            }
        }

        /// <summary>
        /// Builds the item, applies the updater, then adds it as AddData does, replacing any item
        /// with the same key.
        /// </summary>
        public void AddData<TValue>(TValue value, Func<TValue, TData> creater, Action<TData, TValue> updater = null)
        {
            TData data = creater(value);
            if (updater.IsNotNull())
                updater(data, value);

            if (HasData(data.GetKey()))
                RemoveData(data.GetKey());

            mDataList.Add(data);
            mDataDic.Add(data.GetKey(), data);
        }

        public FF.Common.Stream.Stream<TData> Stream
        {
            get { return mDataList.Stream(); }
        }

        /// <summary>
        /// Returns the live list, so edits made through it do not reach the key index.
        /// </summary>
        public IList<TData> DataList
        {
            get { return mDataList; }
        }

        /// <summary>
        /// Sorts in place and returns the same list; the index stores no positions, so it stays
        /// valid.
        /// </summary>
        public IList<TData> SortData(Comparison<TData> comparison)
        {
            mDataList.Sort((a, b) =>
            {
                return comparison(a, b);
            });

            return mDataList;
        }

        public void ForEach<TValue>(Action<TData, int, TValue> forEach, TValue data)
        {
            for (int i = 0; i < mDataList.Count; i++)
            {
                if (forEach.IsNotNull())
                {
                    forEach(mDataList[i], i, data);
                }
            }
        }

        public void ForEach(Action<TData, int> forEach)
        {
            for (int i = 0; i < mDataList.Count; i++)
            {
                if (forEach.IsNotNull())
                {
                    forEach(mDataList[i], i);
                }
            }
        }

        public void ForEach(Action<TData> forEach)
        {
            mDataList.ForEach(forEach);
        }

        public TData this[int index]
        {
            get
            {
                // An index at or past Count yields default(TData) instead of throwing.
                if (mDataList.Count > index)
                {
                    return mDataList[index];
                }
                return default(TData);
            }
        }

        /// <summary>
        /// 根据Key获得数据
        /// </summary>
        public TData GetData(TKey key)
        {
            return mDataDic.Get(key);
        }

        /// <summary>
        /// 根据Key判断数据是否存在
        /// </summary>
        public bool HasData(TKey key)
        {
            return mDataDic.ContainsKey(key);
        }

        /// <summary>
        /// 根据Key删除数据
        /// </summary>
        public void RemoveData(TKey key)
        {
            if (HasData(key))
            {
                mDataList.Remove(mDataDic[key]);
                mDataDic.Remove(key);
            }
        }

        public void Clear()
        {
            mDataDic.Clear();
            mDataList.Clear();
        }

        /// <summary>
        /// Both containers become null afterwards, so only Disposed stays usable.
        /// </summary>
        public void Dispose()
        {
            Clear();
            mDataList = null;
            mDataDic  = null;
            mDisposed = true;
        }

        /// <summary>
        /// Ordered storage; the public mutators change it together with mDataDic so each listed
        /// item has an entry under its key.
        /// </summary>
        private List<TData> mDataList = new List<TData>();
        private Dictionary<TKey, TData> mDataDic = new Dictionary<TKey, TData>();
    }
}
