// Stand-in for the game's server: what it keeps of a player's campaign: the normal campaign's levels (state and stars),
// the chapters' boxes gained (Campaign.cs), the equip campaign's levels and times bought (EquipCampaign.cs)
// (Answers keeps one a player, in memory; the energy and its buys, resources, souls, generals and soldiers are the PlayerRecord's).
using System.Collections.Generic;

namespace GameServer
{
    public class CampaignState
    {
        // Campaign level itemID -> its GameLevelsState and stars, of the levels opened.
        public readonly Dictionary<int, int> LevelStates = new Dictionary<int, int>();
        public readonly Dictionary<int, int> LevelStars = new Dictionary<int, int>();
        // The chapters (itemID) whose box has been gained.
        public readonly List<int> GainedBoxes = new List<int>();
        // The equip campaign's levels opened (itemID -> stars, passed once it has any) and its times' buys (EquipCampaign.cs).
        public readonly Dictionary<int, int> EquipLevelStars = new Dictionary<int, int>();
        public int ExpeditionBuyTimes;
        // General itemID -> its star, of those raised above 1.
        public readonly Dictionary<int, int> GeneralStars = new Dictionary<int, int>();
    }
}
