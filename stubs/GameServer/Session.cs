// Stand-in for the game's server: what it keeps in memory. A Session is one client connection (the account it logged
// in with, the count of responses sent); a PlayerRecord is one account's player, kept while the server runs.
namespace GameServer
{
    public class Session
    {
        public PlayerRecord Player;

        // Response.Number of the last response sent on this connection.
        public int Number;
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
    }
}
