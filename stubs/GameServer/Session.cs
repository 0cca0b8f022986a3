// Stand-in for the game's server: what it keeps in memory. A Session is one client connection (the account it logged
// in with, the count of responses sent, the pushes due); a PlayerRecord is one account's player, kept while the server
// runs.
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
        // Building item id -> level, of the buildings built.
        public readonly Dictionary<int, int> Buildings = new Dictionary<int, int>();
    }
}
