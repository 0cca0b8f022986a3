/*
 * Turns the flat string list from an entries response into a zone of GameEntry objects. ForValues
 * reads the list in steps of four, builds one entry per step and stores the entries in reverse
 * order as a read-only list. LastEntries is always returned as a new empty list. LastEntryIDList
 * keeps a most-recent-first list of distinct entry IDs.
 */
using System;
using System.Collections.Generic;

using FF.Common;

namespace Assets.Src.Core.External
{
    /// <summary>
    /// 游戏分区
    /// </summary>
    public class GameZone
    {
        // 最近登录过的入口
        public const string LAST_ENTRIES_KEY = "LAST_ENTRIES_KEY_2";

        private GameZone()
        {
        }

        /// <summary>
        /// 从SDK返回值构建新的游戏分区
        /// </summary>
        public static GameZone ForValues(List<String> values)
        {
            GameZone zone = new GameZone();

            // 入口列表
            List<GameEntry> entries = new List<GameEntry>();

            Dictionary<int, GameEntry> id2Entires = new Dictionary<int, GameEntry>();

            // 按4个字段的步长遍历
            for (int i = 0; i < values.Count; i += 4)
            {
                // Step is four because each entry spans four items. A count of 8 yields entries at
                // 0 and 4, but a count of 6 makes the second call index past the end and throw.
                GameEntry entry = GameEntry.ForValues(values, i);
                entries.Add(entry);
                // If an ID repeats, the later entry replaces the earlier one in this map, while
                // both stay in the entries list.
                id2Entires[entry.ID] = entry;
            }

            // 倒序排列入口
            entries.Reverse();

            // 更新入口列表
            zone.Entries = entries.AsReadOnly();

            // 加载曾经登录过的入口
            //
            // 暂时没有使用缓存的容器来保存和管理
            zone.LastEntries = new List<GameEntry>();

            return zone;
        }

        /// <summary>
        /// 入口列表
        /// </summary>
        public IList<GameEntry> Entries { get; private set; }

        /// <summary>
        /// 曾经登录过的
        /// </summary>
        public IList<GameEntry> LastEntries { get; private set; }

        #region 内部类 ^-^-^-^-^-^-^-^-^-^-^-^-^-^-^-^-^-^-^-^-^-
        private class LastEntryIDList
        {
            public LastEntryIDList()
            {
                IDList = new List<int>();
            }

            /// <summary>
            /// ID列表
            /// 
            /// 本地有缓存时返回缓存的内容
            /// 本地没有缓存时返回空列表
            /// </summary>
            public List<int> IDList { get; set; }

            /// <summary>
            /// Moves id to the front and drops later repeats. For example, IDList [3,5,3,7] with
            /// AddID(5) builds [5], adds 3, skips 5 and the second 3, and adds 7, giving [5,3,7]. A
            /// new list is assigned, so references to the old IDList are not updated.
            /// </summary>
            public void AddID(int id)
            {
                // 用于调整ID顺序的结果列表
                List<int> result = new List<int>();

                // 把当前新入的ID放到首位
                result.Add(id);

                // 缓存添加过的ID
                HashSet<int> distinctSet = new HashSet<int>();
                distinctSet.Add(id);

                foreach (int item in IDList)
                {
                    // 过滤掉可能重复的ID
                    if (distinctSet.Add(item))
                    {
                        result.Add(item);
                    }
                }

                // 更新缓存的ID列表
                IDList = result;
            }
        }
        #endregion
    }
}
