// Stand-in for the game's server: what it keeps of a player's campaign and fighters: the normal campaign's levels
// (state and stars), the energy a fight costs, the generals recruited, their souls and the soldiers owned
// (Answers keeps one a player, in memory).
using System.Collections.Generic;

namespace GameServer
{
    public class CampaignState
    {
        // Campaign level itemID -> its GameLevelsState and stars, of the levels opened.
        public readonly Dictionary<int, int> LevelStates = new Dictionary<int, int>();
        public readonly Dictionary<int, int> LevelStars = new Dictionary<int, int>();
        public long Energy;
        // ResourcesType -> what the campaign's awards gave (on top of the starting resources).
        public readonly Dictionary<int, long> ResourcesGained = new Dictionary<int, long>();
        // General itemID -> its level, of the generals recruited.
        public readonly Dictionary<int, int> Generals = new Dictionary<int, int>();
        // General soul goods itemID -> how many the player owns.
        public readonly Dictionary<int, long> Souls = new Dictionary<int, long>();
        // Soldier itemID -> how many the player owns.
        public readonly Dictionary<int, long> Soldiers = new Dictionary<int, long>();
    }
}
