/*
 * A skill owned by a general, adding the owner's item ID and its unlock text and level; DetailDesc
 * asks the model for text at the current Level.
 */
using Assets.Src.SG.M.MSkill.Domain;

namespace Assets.Src.SG.M.MGeneral.Domain
{
    public class GeneralSkill : Skill
    {
        public GeneralSkill(SkillModel model)
            : base(model)
        {
        }

        public int GeneralItemID { get; set; }
        public string UnlockDesc { get; set; }
        public int UnlockLevel { get; set; }
        public string DetailDesc { get { return Model.GetDetailDesc(Level); } }
    }
}
