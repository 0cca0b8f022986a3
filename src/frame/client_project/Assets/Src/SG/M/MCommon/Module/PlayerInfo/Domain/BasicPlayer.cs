/*
 * Keeps a player's profile fields behind private setters. They are filled through one positional
 * Update, through the RoleDTO and PlayerDTO overloads that map onto it, or through single-field
 * updaters. Each updater returns the same instance so calls can be chained.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MCommon.PlayerInfo.Domain
{
    public class BasicPlayer
    {
        public string Name { get; private set; }
        public long ID { get; private set; }
        public long Power { get; private set; }
        public int Head { get; private set; }
        public int VipLevel { get; private set; }
        public int Level { get; private set; }
        public long Exp { get; private set; }
        public long MaxExp { get; private set; }
        public long LegionID { get; private set; }
        public string LegionName { get; private set; }
        public string OfficeName { get; private set; }
        public Gender Gender { get; private set; }
        public OfficeType OfficeType { get; private set; }
        public bool Online { get; private set; }

        /// <summary>
        /// Strings start empty rather than null before any Update.
        /// </summary>
        public BasicPlayer()
        {
            Name = string.Empty;
            LegionID = 0L;
            LegionName = string.Empty;
            OfficeName = string.Empty;
        }

        /// <summary>
        /// Overwrites every field except OfficeName, which only UpdateOfficeName sets; office type
        /// and gender default to 1 and are cast to their enums with no range check.
        /// </summary>
        public BasicPlayer Update(string name, long id = 0L, int head = 0, int vipLevel = 0, int level = 0, long exp = 0L, long maxExp = 0L, long power = 0L, long leginID = 0L, string legionName = "", int officeType = 1, int gender = 1, bool online = false)
        {
            Name = name;
            ID = id;
            Head = head;
            VipLevel = vipLevel;
            Level = level;
            Exp = exp;
            MaxExp = maxExp;
            LegionID = leginID;
            LegionName = legionName;
            Power = power;
            Gender = (Gender)gender;
            OfficeType = (OfficeType)officeType;
            Online = online;

            return this;
        }

        public BasicPlayer Update(RoleDTO dto)
        {
            // Role data brings power, legion and online state but no VIP level or experience,
            // which are set to zero.
            return Update(dto.name, dto.playerID, dto.head, 0, dto.level, 0L, 0L, dto.power, dto.legion.id, dto.legion.name, dto.office, dto.gender, dto.online);
        }

        public BasicPlayer Update(PlayerDTO dto)
        {
            // Player data brings experience but no power, legion or online state; these become
            // zero, zero and empty, and false.
            return Update(dto.name, dto.playerID, dto.head, 0, dto.level, dto.exp, dto.maxExp, 0L, 0L, string.Empty, (int)dto.office, (int)dto.gender, false);
        }

        public BasicPlayer UpdateLegionName(string legionName)
        {
            LegionName = legionName;
            return this;
        }

        public BasicPlayer UpdateOfficeName(string officeName)
        {
            OfficeName = officeName;
            return this;
        }

        public BasicPlayer UpdateName(string name)
        {
            Name = name;
            return this;
        }

        public BasicPlayer UpdatePower(long power)
        {
            Power = power;
            return this;
        }

        /// <summary>
        /// Any int is accepted and cast to Gender unchanged.
        /// </summary>
        public BasicPlayer UpdateGender(int genderID)
        {
            Gender = (Gender)genderID;
            return this;
        }
    }
}
