/*
 * Wraps a Dictionary so that every mutation made through this class is applied first and then
 * reported, with the dictionary, the key and the value, to OnAdded, OnRemoved or OnChanged. Reads
 * go straight to the inner dictionary and raise nothing. Clear and the pair-based Add and Remove
 * route through the single-key methods, so they report once per entry. Dispose releases the three
 * events but leaves the stored entries in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace FF.Event.Observable
{
    /// <summary>
    /// 可观察的字典：增、删、改时分别触发 OnAdded、OnRemoved、OnChanged（参数：字典、键、值）
    /// </summary>
    public class ObsDictionary<TKey, TValue> : IDictionary<TKey, TValue>, IDisposable
    {
        private readonly Dictionary<TKey, TValue> mDic = new Dictionary<TKey, TValue>();
        private readonly Event<ObsDictionary<TKey, TValue>, TKey, TValue> mOnAdded = new Event<ObsDictionary<TKey, TValue>, TKey, TValue>();
        private readonly Event<ObsDictionary<TKey, TValue>, TKey, TValue> mOnRemoved = new Event<ObsDictionary<TKey, TValue>, TKey, TValue>();
        private readonly Event<ObsDictionary<TKey, TValue>, TKey, TValue> mOnChanged = new Event<ObsDictionary<TKey, TValue>, TKey, TValue>();
        private bool mDisposed;

        public Event<ObsDictionary<TKey, TValue>, TKey, TValue> OnAdded
        {
            get { return mOnAdded; }
        }

        public Event<ObsDictionary<TKey, TValue>, TKey, TValue> OnRemoved
        {
            get { return mOnRemoved; }
        }

        public Event<ObsDictionary<TKey, TValue>, TKey, TValue> OnChanged
        {
            get { return mOnChanged; }
        }

        public bool Disposed
        {
            get { return mDisposed; }
        }

        public TValue this[TKey key]
        {
            get { return mDic[key]; }
            set
            {
                // Existence is checked before the write so the write can be classified: a new key
                // raises OnAdded, and an existing one raises OnChanged even when the new value
                // equals the old one.
                bool exists = mDic.ContainsKey(key);
                mDic[key] = value;
                if (exists)
                {
                    mOnChanged.Trigger(this, key, value);
                }
                else
                {
                    mOnAdded.Trigger(this, key, value);
                }
            }
        }

        public ICollection<TKey> Keys
        {
            get { return mDic.Keys; }
        }

        public ICollection<TValue> Values
        {
            get { return mDic.Values; }
        }

        public int Count
        {
            get { return mDic.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Add(TKey key, TValue value)
        {
            // Dictionary.Add throws on a duplicate key before the trigger line runs, so a failed
            // add raises no event.
            mDic.Add(key, value);
            mOnAdded.Trigger(this, key, value);
        }

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        public bool Remove(TKey key)
        {
            TValue value;
            // TryGetValue captures the value being dropped so OnRemoved can report it; a missing
            // key returns false and raises no event.
            if (!mDic.TryGetValue(key, out value))
            {
                return false;
            }
            mDic.Remove(key);
            mOnRemoved.Trigger(this, key, value);
            return true;
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            // Matches only when both key and value equal a stored entry, with values compared by
            // the default equality comparer. For example, with {a:1}, removing (a,2) returns false
            // and leaves a in place.
            return ((ICollection<KeyValuePair<TKey, TValue>>)mDic).Contains(item) && Remove(item.Key);
        }

        public void Clear()
        {
            // Keys are copied first because Remove changes mDic, which would invalidate a live
            // enumerator. Each entry then raises its own OnRemoved, and an empty dictionary raises
            // nothing.
            foreach (TKey key in new List<TKey>(mDic.Keys))
            {
                Remove(key);
            }
        }

        public bool ContainsKey(TKey key)
        {
            return mDic.ContainsKey(key);
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            return ((ICollection<KeyValuePair<TKey, TValue>>)mDic).Contains(item);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return mDic.TryGetValue(key, out value);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<TKey, TValue>>)mDic).CopyTo(array, arrayIndex);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return mDic.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return mDic.GetEnumerator();
        }

        public void Dispose()
        {
            // Guarded so that a second call does nothing and the events are disposed only once.
            if (mDisposed)
            {
                return;
            }
            mDisposed = true;
            mOnAdded.Dispose();
            mOnRemoved.Dispose();
            mOnChanged.Dispose();
        }
    }
}
