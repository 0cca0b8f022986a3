// Stand-in for the game's server: what it keeps of a player's missions, daily login, time and imperial awards and VIP
// gifts (Answers keeps one a player, in memory).
using System.Collections.Generic;

namespace GameServer
{
    public class AwardState
    {
        // Mission itemID -> its MissionState.
        public readonly Dictionary<int, int> Missions = new Dictionary<int, int>();
        // Mission itemID -> its condition's progress.
        public readonly Dictionary<int, long> Progress = new Dictionary<int, long>();
        public int LoginAwardTimes;
        // The day (yyyyMMdd) the player last entered the game: the first entry of a day gives a login award time.
        public string LoginDay;
        // How many times the daily login award has been gained.
        public int LoginAwardsGained;
        // When (ms, server time) the next online award may be gained; whether all have been.
        public long OnlineAwardAt;
        public bool OnlineAwardGained;
        // How many of the online awards (TAI$online_n) have been gained.
        public int OnlineAwards;
        public readonly List<int> ImperialAwards = new List<int>();
        public readonly List<int> VipGifts = new List<int>();
        // The VIP level a payment would give (0; a test's call may grant one, pushed with the next answer: Campaign.cs).
        public int VipLevel;
        public bool VipGranted;
    }
}
