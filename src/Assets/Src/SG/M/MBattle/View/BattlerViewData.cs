/*
 * Mirrors one Battler as observable values and signals for the battle view. Init gives each member
 * a default (full HP at 1, MP 0, empty strings, ATTACK camp, hidden blood bar), and Update copies
 * the battler's current numbers, camp and display text into them. The skill, hurt, cure and buff
 * signals are created here but not raised by this class.
 */
using FF.Event.Observable;
using Assets.Src.SG.M.MBattle.Domain;
using Assets.Src.SG.M.MBattle.Domain.Info;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MBattle.View
{
    class BattlerViewData : ViewData
    {

        public ObsVal<int> BattlerID { get; private set; }
        public ObsVal<string> AvatarName { get; private set; }
        public ObsVal<float> NormalizedHP { get; private set; }
        public ObsVal<int> MP { get; private set; }
        public ObsSignal<WillUseSkillInfo> WillUseSkill { get; private set; }
        public ObsSignal<UseSkillInfo> UseSkill { get; private set; }
        public ObsSignal<SkillHurtInfo> SkillHurt { get; private set; }
        public ObsSignal<SkillCureInfo> SkillCure { get; private set; }
        public ObsSignal<BuffHurtInfo> BuffHurt { get; private set; }
        public ProgressBarViewData BloodData { get; private set; }
        public ObsVal<bool> IsShowBlood { get; private set; }
        public ObsVal<Camp> Camp { get; private set; }
        public ObsVal<string> BattlerNumText { get; private set; }
        public ObsVal<string> BattlerName { get; private set; }
        public ObsVal<string> BattlerIconName { get; private set; }
        public ObsVal<string> AttRangeIconName { get; private set; }

        protected override void Init()
        {
            BattlerID = NewVal(0);
            AvatarName = NewVal(string.Empty);
            NormalizedHP = NewVal(1F);
            MP = NewVal(0);

            WillUseSkill = NewSignal<WillUseSkillInfo>();
            UseSkill = NewSignal<UseSkillInfo>();
            SkillHurt = NewSignal<SkillHurtInfo>();
            SkillCure = NewSignal<SkillCureInfo>();
            BuffHurt = NewSignal<BuffHurtInfo>();

            BloodData = NewData<ProgressBarViewData>();
            // The blood bar starts full with no label, matching NormalizedHP's default of 1.
            BloodData.Update(1f, string.Empty);
            IsShowBlood = NewVal(false);
            // The property shares the enum's name, so the enum value is reached by its full path.
            this.Camp = NewVal(Assets.Src.SG.Server.Enum.Camp.ATTACK); 

            BattlerNumText = NewVal(string.Empty);
            BattlerName = NewVal(string.Empty);
            BattlerIconName = NewVal(string.Empty);
            AttRangeIconName = NewVal(string.Empty);
        }

        public void Update(Battler battler)
        {
            NormalizedHP.Value = battler.NormalizedHP;
            MP.Value = battler.MP;
            // The count is shown as text, for example Num 5 becomes "5".
            BattlerNumText.Value = battler.Num.ToString();

            // The blood bar shows only while HP is above zero and the fighter type is neither
            // PL_GENERAL nor NPC_GENERAL; generals and battlers at zero HP hide it.
            if ( battler.HP > 0 && battler.FighterModel.Type.IsNotIn(FighterType.PL_GENERAL, FighterType.NPC_GENERAL))
            {
                IsShowBlood.Value = true;
            }
            else
            {
                IsShowBlood.Value = false;
            }
            this.Camp.Value = battler.Camp;

            // Name order depends on camp: an attacking battler reads level then name, any other
            // camp reads name then level, joined by two spaces either way.
            if (battler.Camp == Assets.Src.SG.Server.Enum.Camp.ATTACK)
            {
                string name = CommonExtensions.FormatLevel(battler.Level) + "  " + battler.FighterModel.Name;
                this.BattlerName.Value = name;
            }
            else
            {
                this.BattlerName.Value = battler.FighterModel.Name + "  " + CommonExtensions.FormatLevel(battler.Level);
            }
            // The icon name comes from the item ID, for example ItemID 12 gives GeneralIcon-12.
            BattlerIconName.Value = "GeneralIcon-" + battler.ItemID.ToString();
            // The attack range type's name is lowercased to form the sprite name that BattleBood
            // binds.
            AttRangeIconName.Value = CommonExtensions.GetName(battler.FighterModel.AttackRangeType).ToLower();
        }
               
    }
}
