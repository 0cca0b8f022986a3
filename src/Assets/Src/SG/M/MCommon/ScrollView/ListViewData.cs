/*
 * Holds an observable list of child view data that scroll panels bind to, and syncs it against
 * source lists by index: existing items are reused, new ones appended and extras trimmed from the
 * end. Refreshes run either at once or one item per frame as a cancellable job. Only one async
 * refresh is live at a time, and Dispose cancels it. Items removed by this class are disposed.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using FF.Event.Observable;
using FF.Worker;

namespace Assets.Src.SG.M.MCommon.ScrollView
{
    /// <summary>
    /// 列表视图数据: 持有一组子项视图数据, 供滚动列表/网格面板绑定 (DataList)
    /// </summary>
    internal class ListViewData<TItem> : ViewData where TItem : ViewData, new()
    {
        /// <summary>
        /// The async refresh in flight, if any, held so a newer refresh or Dispose can cancel it.
        /// </summary>
        private Job mRefreshJob;

        public ObsList<TItem> DataList { get; private set; }

        public int Count
        {
            get { return DataList.Count; }
        }

        protected override void Init()
        {
            DataList = NewList<TItem>();
        }

        /// <summary>
        /// 按源数据刷新列表: 复用已有子项, 不足时新建, 多余的移除; 每项都经 updater 更新
        /// </summary>
        public void RefreshDataList<TSrc>(IList<TSrc> list, Action<TItem, TSrc> updater)
        {
            // A null list counts as empty, which clears the whole list. For example, with 5 items
            // and a 3-entry source, items 0 to 2 are updated, then items 4 and 3 are removed and
            // disposed.
            int count = list.IsNull() ? 0 : list.Count;
            for (int i = 0; i < count; i++)
            {
                UpdateAt(i, list[i], updater, null);
            }
            RemoveFrom(count, null);
        }

        /// <summary>
        /// 分帧刷新列表, 每处理一项等待一帧; 新的刷新会取消尚未完成的上一次刷新
        /// </summary>
        public Yieldable RefreshDataListAsync<TSrc>(IList<TSrc> list, Action<TItem, TSrc> updater = null, Action<TItem> onAdded = null, Action<TItem> onRemoved = null)
        {
            // Cancelling first keeps two jobs from updating the same indices out of order.
            if (mRefreshJob.IsNotNull())
            {
                mRefreshJob.Cancel();
                mRefreshJob = null;
            }
            // Returns the job so a caller can yield on it to wait for the refresh to finish.
            mRefreshJob = DoRefreshDataListAsync(list, updater, onAdded, onRemoved).RunAsJob();
            return mRefreshJob;
        }

        private IEnumerator<Yieldable> DoRefreshDataListAsync<TSrc>(IList<TSrc> list, Action<TItem, TSrc> updater, Action<TItem> onAdded, Action<TItem> onRemoved)
        {
            int count = list.IsNull() ? 0 : list.Count;
            for (int i = 0; i < count; i++)
            {
                // Stops without touching the list once this view data is disposed mid-refresh.
                if (Disposed)
                {
                    yield break;
                }
                UpdateAt(i, list[i], updater, onAdded);
                yield return null;
            }
            // Trimming waits until every source entry is applied, so extra items stay visible
            // during the frames in between.
            if (!Disposed)
            {
                RemoveFrom(count, onRemoved);
            }
        }

        /// <summary>
        /// 在列表末尾新增一项
        /// </summary>
        public TItem AddItem<TSrc>(TSrc src, Action<TItem, TSrc> updater)
        {
            // updater may be null, which leaves the new item at its defaults.
            var item = NewData<TItem>();
            if (updater.IsNotNull())
            {
                updater(item, src);
            }
            DataList.Add(item);
            return item;
        }

        public void ForEach(Action<TItem, int> action)
        {
            for (int i = 0; i < DataList.Count; i++)
            {
                action(DataList[i], i);
            }
        }

        /// <summary>
        /// 子项映射为列表
        /// </summary>
        public IList<TResult> ToList<TResult>(Func<TItem, TResult> mapper)
        {
            var result = new List<TResult>(DataList.Count);
            for (int i = 0; i < DataList.Count; i++)
            {
                result.Add(mapper(DataList[i]));
            }
            return result;
        }

        /// <summary>
        /// 移除满足条件的子项
        /// </summary>
        public void RemoveWhere(Func<TItem, bool> predicate)
        {
            // Walks backwards so RemoveAt does not shift items not yet visited.
            for (int i = DataList.Count - 1; i >= 0; i--)
            {
                var item = DataList[i];
                if (predicate(item))
                {
                    DataList.RemoveAt(i);
                    item.Dispose();
                }
            }
        }

        /// <summary>
        /// Appending assumes index equals Count, which holds because callers count up from 0.
        /// onAdded fires only for new items, not for reused ones.
        /// </summary>
        private void UpdateAt<TSrc>(int index, TSrc src, Action<TItem, TSrc> updater, Action<TItem> onAdded)
        {
            if (index < DataList.Count)
            {
                if (updater.IsNotNull())
                {
                    updater(DataList[index], src);
                }
                return;
            }
            var item = AddItem(src, updater);
            if (onAdded.IsNotNull())
            {
                onAdded(item);
            }
        }

        private void RemoveFrom(int count, Action<TItem> onRemoved)
        {
            while (DataList.Count > count)
            {
                // Removes from the end, and onRemoved sees the item before it is disposed.
                var item = DataList[DataList.Count - 1];
                DataList.RemoveAt(DataList.Count - 1);
                if (onRemoved.IsNotNull())
                {
                    onRemoved(item);
                }
                item.Dispose();
            }
        }

        public override void Dispose()
        {
            if (mRefreshJob.IsNotNull())
            {
                mRefreshJob.Cancel();
                mRefreshJob = null;
            }
            base.Dispose();
        }
    }
}
