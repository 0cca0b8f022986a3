/*
 * Describes one game entry (server) returned by the access server: ID, trimmed name, state and
 * online type. Entries are built only through the ForValues factories, either from four
 * consecutive strings in a flat list or from already-typed values. GameZone walks the server's
 * flat list four items at a time and calls the list overload for each group.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using FF.Common;

namespace Assets.Src.Core.External
{
    /// <summary>
    /// 游戏入口
    /// </summary>
    public class GameEntry
    {
        /// <summary>
        /// The private constructor and private setters mean an entry cannot change after a factory
        /// has filled it.
        /// </summary>
        private GameEntry()
        {
        }

        /// <summary>
        /// 根据最新版(3.1.0.0+)的协议构建新的游戏入口
        /// </summary>
        public static GameEntry ForValues(IList<string> values, int startIndex = 0)
        {
            // 入口ID
            int id = Convert.ToInt32(values[startIndex]);

            // 入口名称
            String name = Convert.ToString(values[startIndex + 1]).Trim();

            // 入口状态
            EntryState state = (EntryState)Convert.ToInt32(values[startIndex + 2]);

            // 在线类型
            OnlineType online = (OnlineType)Convert.ToInt32(values[startIndex + 3]);

            // Reads four consecutive items starting at startIndex, in the order ID, name, state,
            // online type; for example, startIndex 4 reads items 4 to 7. A non-numeric ID, state
            // or online item makes Convert throw, and a list too short to supply all four throws
            // when indexed. The enum casts accept integers that no enum member defines.
            return GameEntry.ForValues(id, name, state, online);
        }

        /// <summary>
        /// 根据最新版(3.1.0.0+)的协议构建新的游戏入口
        /// </summary>
        public static GameEntry ForValues(int id, String name, EntryState state, OnlineType online)
        {
            GameEntry entry = new GameEntry();

            entry.ID = id;
            entry.Name = name;
            entry.State = state;
            entry.Online = online;

            return entry;
        }

        /// <summary>
        /// 入口ID
        /// </summary>
        public int ID { get; private set; }

        /// <summary>
        /// 入口名称
        /// </summary>
        public String Name { get; private set; }

        /// <summary>
        /// 入口状态
        /// </summary>
        public EntryState State { get; private set; }

        /// <summary>
        /// 在线类型
        /// </summary>
        public OnlineType Online { get; private set; }
    }
}
