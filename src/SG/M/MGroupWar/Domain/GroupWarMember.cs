/*
 * Read-only snapshot of a group war participant, copied from a GroupWarMemberDTO. Update
 * overwrites every field, and the properties return default values until it is called.
 */
using Assets.Src.SG.System;
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCampaign.Domain;
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MGroupWar.Domain
{
    class GroupWarMember
    {
        private long playerID;
        private string name;
        private int head;
        private int level;

        /// <summary>
        /// GroupWarTroop and GroupWarService each call this once on a fresh instance per DTO.
        /// </summary>
        public void Update(GroupWarMemberDTO dto)
        {
            playerID = dto.playerID;
            head = dto.head;
            name = dto.name;
            level = dto.level;
        }



        public long PlayerID
        {
            get { return playerID; }
        }

        public string Name
        {
            get { return name; }
        }

        public int Level
        {
            get { return level; }
        }

        public int Head
        {
            get { return head; }
        }

    }
}
