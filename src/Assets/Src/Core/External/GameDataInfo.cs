/*
 * Carries a player's role data (ID, name, levels, creation time, balances, legion and gender) that
 * SuperSDK flattens into strings for the Java SDK in OnLoadGameDataSucceed, OnCreatePlayerSucceed
 * and OnPlayerLevelUpSucceed. The three string setters replace any value that fails the IsNotBlank
 * check with string.Empty, while numeric and gender setters store whatever they get. A string
 * field that is never assigned keeps its default of null, because only the setters apply the
 * empty-string substitution.
 */
using System;

using Assets.Src.SG.Server.Enum;

namespace Assets.Src.Core.External
{
    /// <summary>
    /// 游戏角色相关数据类
    /// </summary>
    public class GameDataInfo
    {
        // 玩家ID
        private long playerID;

        // 玩家名称
        private string playerName;

        // 玩家等级
        private int playerLevel;

        // 玩家VipLevel
        private int playerVipLevel;

        // 玩家创建时间
        private string playerCreateTime;

        // 玩家游戏币余额
        private long gameMoney;

        // 玩家现金余额
        private long realMoney;

        // 所属第三方军团名称
        private string legionName;

        // 性别
        private Gender gender;

        /// <summary>
        /// 玩家ID
        /// </summary>
        public long PlayerID
        {
            // No range check is made; a negative or zero ID is stored and later sent as its
            // decimal text.
            set { playerID = value; }
            get { return playerID; }
        }

        /// <summary>
        /// 玩家名称
        /// </summary>
        public String PlayerName
        {
            set
            {
                // A value rejected by IsNotBlank is stored as string.Empty, so once this setter
                // has run, the name forwarded to the SDK is never that rejected value.
                if (value.IsNotBlank())
                {
                    this.playerName = value;
                }
                else
                {
                    this.playerName = string.Empty;
                }
            }
            get
            {
                return playerName;
            }
        }

        /// <summary>
        /// 玩家等级
        /// </summary>
        public int PlayerLevel
        {
            // Levels are stored unchecked and turned into decimal strings by SuperSDK before being
            // passed to Java.
            set { this.playerLevel = value; }
            get
            {
                return playerLevel;
            }
        }

        /// <summary>
        /// 玩家VipLevel
        /// </summary>
        public int PlayerVipLevel
        {
            set { playerVipLevel = value; }
            get
            {
                return playerVipLevel;
            }
        }

        /// <summary>
        /// 玩家创建时间
        /// </summary>
        public string PlayerCreateTime
        {
            set
            {
                // Same rule as PlayerName: a value rejected by IsNotBlank becomes string.Empty;
                // the text is kept as given and not parsed as a date.
                if (value.IsNotBlank())
                {
                    this.playerCreateTime = value;
                }
                else
                {
                    this.playerCreateTime = string.Empty;
                }
            }
            get
            {
                return playerCreateTime;
            }
        }

        /// <summary>
        /// 玩家游戏币余额
        /// </summary>
        public long GameMoney
        {
            // Balances are 64-bit and unchecked; SuperSDK sends them to Java as decimal strings.
            set { this.gameMoney = value; }
            get
            {
                return gameMoney;
            }
        }

        /// <summary>
        /// 玩家现金余额
        /// </summary>
        public long RealMoney
        {
            set { this.realMoney = value; }
            get
            {
                return realMoney;
            }
        }

        /// <summary>
        /// 所属第三方军团名称
        /// </summary>
        public string LegionName
        {
            set
            {
                // Same rule as PlayerName; a player with no legion ends up with string.Empty once
                // this is set.
                if (value.IsNotBlank())
                {
                    this.legionName = value;
                }
                else
                {
                    this.legionName = string.Empty;
                }
            }
            get
            {
                return legionName;
            }
        }

        /// <summary>
        /// 性别
        /// </summary>
        public Gender Gender
        {
            // SuperSDK sends this to Java as the integer returned by Gender.ToInt(), written as a
            // string.
            set { this.gender = value; }
            get { return gender; }
        }
    }
}
