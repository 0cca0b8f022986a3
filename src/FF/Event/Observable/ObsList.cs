/*
 * Wraps a List so that each insertion, removal and element assignment made through this class is
 * applied first and then reported with the list, the affected index and the element. Clear, Remove
 * and AddRange break down into RemoveAt and Add calls, so subscribers see one event per element,
 * and Sort reports every position as changed. Query methods read the inner list and raise nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace FF.Event.Observable
{
    /// <summary>
    /// 可观察的列表：增、删、改元素时分别触发 OnAdded、OnRemoved、OnItemChanged（参数：列表、下标、元素）
    /// </summary>
    public class ObsList<T> : IList<T>, IDisposable
    {
        private readonly List<T> mList = new List<T>();
        private readonly Event<ObsList<T>, int, T> mOnAdded = new Event<ObsList<T>, int, T>();
        private readonly Event<ObsList<T>, int, T> mOnRemoved = new Event<ObsList<T>, int, T>();
        private readonly Event<ObsList<T>, int, T> mOnItemChanged = new Event<ObsList<T>, int, T>();
        private bool mDisposed;

        public ObsList()
        {
        }

        // items may be null: an empty list (BattleViewData's EffectNames)
        public ObsList(IEnumerable<T> items)
        {
            if (items != null)
            {
                mList.AddRange(items);
            }
        }

        public Event<ObsList<T>, int, T> OnAdded
        {
            get { return mOnAdded; }
        }

        public Event<ObsList<T>, int, T> OnRemoved
        {
            get { return mOnRemoved; }
        }

        public Event<ObsList<T>, int, T> OnItemChanged
        {
            get { return mOnItemChanged; }
        }

        public bool Disposed
        {
            get { return mDisposed; }
        }

        public int Count
        {
            get { return mList.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public T this[int index]
        {
            get { return mList[index]; }
            set
            {
                // Raises OnItemChanged on every assignment, even when the new element equals the
                // old one.
                mList[index] = value;
                mOnItemChanged.Trigger(this, index, value);
            }
        }

        public void Add(T item)
        {
            mList.Add(item);
            // The index reported is the new last slot: adding to a list of 3 elements reports
            // index 3.
            mOnAdded.Trigger(this, mList.Count - 1, item);
        }

        public void AddRange(IEnumerable<T> items)
        {
            if (items == null)
            {
                return;
            }
            // The source is copied first so that passing this list itself, whose enumerator walks
            // mList, does not fail when Add grows mList during enumeration.
            foreach (T item in new List<T>(items))
            {
                Add(item);
            }
        }

        public void Insert(int index, T item)
        {
            mList.Insert(index, item);
            mOnAdded.Trigger(this, index, item);
        }

        public bool Remove(T item)
        {
            int index = mList.IndexOf(item);
            if (index < 0)
            {
                return false;
            }
            RemoveAt(index);
            return true;
        }

        public void RemoveAt(int index)
        {
            // The element is read before removal so OnRemoved can report it; an invalid index
            // throws here and raises nothing.
            T item = mList[index];
            mList.RemoveAt(index);
            mOnRemoved.Trigger(this, index, item);
        }

        /// <summary>
        /// 清空：从后往前逐个移除并触发 OnRemoved
        /// </summary>
        public void Clear()
        {
            // Walking from the end keeps every reported index valid at the moment it fires:
            // [a,b,c] reports (2,c), then (1,b), then (0,a).
            for (int i = mList.Count - 1; i >= 0; i--)
            {
                RemoveAt(i);
            }
        }

        /// <summary>
        /// 排序后对每个位置触发 OnItemChanged
        /// </summary>
        public void Sort(Comparison<T> comparison)
        {
            mList.Sort(comparison);
            // The sort result is not compared with the old order, so even positions whose element
            // did not move are reported.
            for (int i = 0; i < mList.Count; i++)
            {
                mOnItemChanged.Trigger(this, i, mList[i]);
            }
        }

        public int IndexOf(T item)
        {
            return mList.IndexOf(item);
        }

        public bool Contains(T item)
        {
            return mList.Contains(item);
        }

        public void ForEach(Action<T> action)
        {
            // Iterates a snapshot, so the action may add or remove elements without breaking the
            // loop; elements added during the loop are not visited.
            foreach (T item in mList.ToArray())
            {
                action(item);
            }
        }

        public int FindIndex(Predicate<T> match)
        {
            return mList.FindIndex(match);
        }

        public T Find(Predicate<T> match)
        {
            return mList.Find(match);
        }

        public List<T> ToList()
        {
            return new List<T>(mList);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            mList.CopyTo(array, arrayIndex);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return mList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return mList.GetEnumerator();
        }

        public void Dispose()
        {
            if (mDisposed)
            {
                return;
            }
            mDisposed = true;
            mOnAdded.Dispose();
            mOnRemoved.Dispose();
            mOnItemChanged.Dispose();
        }
    }
}
