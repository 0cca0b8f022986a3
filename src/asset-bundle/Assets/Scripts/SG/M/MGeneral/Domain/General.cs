/*
 * Runtime state of one owned general wrapped around its GeneralModel. Server data comes in through
 * the explicitly implemented InnerGeneral.Update overloads, reached via Inner. A full GeneralDTO
 * sets state, level, star, exp, suppliers and skills, and registers capacity suppliers in
 * CapacityStore. A GeneralAlterDTO changes only exp and state, and on unemployment removes the
 * skills supplier and zeroes each skill. Skills must first be added with AddSkill, because updates
 * for unknown skill IDs are ignored.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MFighter.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MGeneral.Domain
{
    public class General : BasicFighter<GeneralModel>, InnerGeneral
    {
        /// <summary>
        /// Keyed by skill ItemID, and adding a skill with an existing ID replaces the earlier one.
        /// </summary>
        Dictionary<int, GeneralSkill> skillMap;

        public General(GeneralModel model)
            : base(model)
        {
            skillMap = new Dictionary<int, GeneralSkill>();
        }

        public InnerGeneral Inner { get { return this; } }

        public override long ID { get { return Model.ItemID; } }
        public override long Number { get { return 1;} }

        public int Level { get; set; }
        public int TopLevel { get { return Model.TopLevel; } }

        public long Exp { get; set; }
        public long MaxExp { get { return Model.GetMaxExp(Level); } }

        public int Star { get; private set; }
        /// <summary>
        /// Maps Star onto a repeating 1 to 5 cycle: Star 7 gives (6 % 5) + 1 = 2, and Star 5 gives
        /// 5.
        /// </summary>
        public int ShowStar { get { return (Star - 1) % 5 + 1; } }
        /// <summary>
        /// Each block of five stars raises the Quality value by one, starting at 2: Star 1 to 5
        /// gives 2, and Star 7 gives 6 / 5 + 2 = 3.
        /// </summary>
        public Quality StarQuality { get { return (Quality)((Star - 1) / 5 + 2); } }
        public int TopStar { get { return Model.TopStar; } }

        public bool Unemployed { get { return State == GeneralState.UNEMPLOYED; } }
        public GeneralState State { get; private set; }
        public Nation Nation { get { return Model.Nation; } }

        /// <summary>
        /// Evaluated from the current Level and Star on every read.
        /// </summary>
        public long FeedExp { get { return Model.GetFeedExp(Level, Star); } }

        public long SkillsSupplierID { get; private set; }

        public void AddSkill(GeneralSkill skill)
        {
            skillMap[skill.ItemID] = skill;
        }
        public void UpdateSkill(GeneralSkillDTO dto)
        {
            // The skill's capacity supplier is registered only when the skill is already known.
            if(skillMap.ContainsKey(dto.itemID))
            {
                var skill = skillMap[dto.itemID];
                skill.Level = dto.level;
                skill.Exp = dto.exp;
                skill.GeneralItemID = dto.generalID;
                CapacityStore.Ins.AddOrUpdateSupplier(dto.capacityItem);
            }
        }
        public IList<GeneralSkill> SkillList
        {
            get
            {
                // Builds a new list on each call, in the dictionary's enumeration order.
                return skillMap.Values.Stream().ToList();
            }
        }

        /// <summary>
        /// Both dto.skills and dto.skillsCapacityItem are dereferenced here, so both must be
        /// present.
        /// </summary>
        void InnerGeneral.Update(GeneralDTO dto)
        {
            State = (GeneralState)dto.state;
            Level = dto.level;
            Star = dto.star;
            Exp = dto.exp;
            SupplierIDs = dto.suppliers;
            CapacityStore.Ins.AddOrUpdateSupplier(dto.capacityItem);
            CapacityStore.Ins.AddOrUpdateSupplier(dto.skillsCapacityItem);
            foreach (var skillDTO in dto.skills)
                UpdateSkill(skillDTO);
            // Recorded so that a later GeneralAlterDTO marking the general unemployed can remove
            // this same supplier.
            SkillsSupplierID = dto.skillsCapacityItem.id;
        }

        void InnerGeneral.Update(GeneralAlterDTO dto)
        {
            Exp = dto.exp;
            State = (GeneralState)dto.state;

            // The skills stay in the map with level and exp reset to 0, so a later full update can
            // refill them.
            if (Unemployed)
            {
                CapacityStore.Ins.RemoveSupplier(SkillsSupplierID);
                skillMap.Values.Stream().ForEach(skill =>
                {
                    skill.Level = 0;
                    skill.Exp = 0;
                });
            }
        }
    }
}
