// Stand-in for the game's server: what it keeps in memory. A Session is one client connection (the account it logged
// in with, the count of responses sent, the pushes due, how to push to it at once from another connection's request);
// a PlayerRecord is one account's player, kept while the server
// runs.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class Session
    {
        public PlayerRecord Player;

        // Response.Number of the last response sent on this connection.
        public int Number;

        // Bodies to push to this connection after the response being answered (what that request changed).
        public readonly List<object> Pushes = new List<object>();
        // Bodies to push before that response (what the client reads while handling it, e.g. award times left).
        public readonly List<object> PushesFirst = new List<object>();

        // Sends a push to this connection now, as a push on the server's own clock (a task's end) or another player's
        // change (set by the Server for its connections; a test's own session drops it). Lock the session around it, as
        // Server does around a request's answer and pushes.
        public Action<object> PushNow = delegate { };
    }

    public class PlayerRecord
    {
        public long PlayerID;
        public string Account;
        public string Name;
        public int Gender;
        public bool Created;
        public int RenameTimes;
        public long CreateAt;
        public int Level = 1;
        // Exp gained in this level.
        public long Exp;
        // The energy's buys today (Campaign.cs), sent with each change of the energy.
        public int EnergyBuyTimes;
        // Gold spent since the stand-in started (the period's consume rank: RankActivities.cs).
        public long GoldConsumed;
        // Building item id -> level, of the buildings built.
        public readonly Dictionary<int, int> Buildings = new Dictionary<int, int>();
        // Resource type -> number; goods item id -> number; shop goods item id -> number bought; general item id -> its
        // level, of the generals got; soldier item id -> number owned.
        public readonly Dictionary<int, long> Resources = new Dictionary<int, long>();
        public readonly Dictionary<int, long> Goods = new Dictionary<int, long>();
        public readonly Dictionary<int, int> ShopBought = new Dictionary<int, int>();
        public readonly Dictionary<int, int> Generals = new Dictionary<int, int>();
        public readonly Dictionary<int, long> Soldiers = new Dictionary<int, long>();
        // General item id -> its exp in its level, and its skill's { level, exp } (Generals.cs).
        public readonly Dictionary<int, long> GeneralExps = new Dictionary<int, long>();
        public readonly Dictionary<int, long[]> GeneralSkills = new Dictionary<int, long[]>();
        // Equip id -> its item id; arm store item id -> the ids of the equips worn there.
        public readonly Dictionary<long, int> Equips = new Dictionary<long, int>();
        public readonly Dictionary<int, List<long>> WornEquips = new Dictionary<int, List<long>>();
        // Equip id -> { strengthening level, star }, of the equips strengthened or starred (Equips.cs).
        public readonly Dictionary<long, int[]> EquipLevels = new Dictionary<long, int[]>();
        // Role skill item id -> level (0 until upgraded).
        public readonly Dictionary<int, int> RoleSkills = new Dictionary<int, int>();
        // Science item id -> level (0 until researched).
        public readonly Dictionary<int, int> Sciences = new Dictionary<int, int>();
        // The head (HEA$...) shown for the player.
        public int Head = 1053000001;
        // The office's OfficeType (OFF$0 for a new player) and the leadership's level.
        public int OfficeType;
        public int LeadershipLevel = 1;
        // Gain item id (GAI$...) -> when it ends (ms, DateTime.GetTime), of the gains goods started (Goods.cs).
        public readonly Dictionary<int, long> Gains = new Dictionary<int, long>();
    }
}
