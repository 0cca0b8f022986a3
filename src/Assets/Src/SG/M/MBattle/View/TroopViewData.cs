/*
 * Fills a troop's display state from a battlefield and a troop: the name, the level shown as "Lv:"
 * plus the number, the first general found among the troop's battlers, and whether to show a
 * default icon along with the localized reason for it. Each battler ID is resolved through the
 * battlefield to get its fighter type.
 */
using FF.Common;
using FF.Event.Observable;
using Assets.Src.SG.M.MBattle.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MBattle.View
{
    class TroopViewData : ViewData
    {

        public ObsVal<string> Name { get; private set; }
        public ObsVal<string> Level { get; private set; }
        public ObsVal<bool> HasGeneral { get; private set; }
        public ObsVal<int> GeneralID { get; private set; }
        public ObsVal<bool> ShowDefaultIcon { get; private set; }
        public ObsVal<string> OpenDesc { get; private set; }

        protected override void Init()
        {
            Name = NewVal(string.Empty);
            Level  = NewVal(string.Empty);
            HasGeneral = NewVal(false);
            GeneralID = NewVal(0);
            ShowDefaultIcon = NewVal(false);
            OpenDesc = NewVal(string.Empty);
        }

        public void Update(Battlefield battlefield, BattleTroop troop)
        {
            Name.Value = troop.Name;
            Level.Value = "Lv:" + troop.Level;

            global::System.Func<int, FighterType> GetFighterType = 
                battlerID => battlefield.GetBattler(battlerID).FighterType;

            global::System.Func<int, bool> IsGeneral = 
                battlerID => GetFighterType.Invoke(battlerID).IsIn(
                    FighterType.PL_GENERAL, FighterType.NPC_GENERAL);

            // The first ID in BattlerIDs order whose fighter type is a player or NPC general;
            // later generals are ignored.
            Optional<int> firstGeneral = troop.BattlerIDs
                .Stream().Filter(IsGeneral).GetFirst();

            if ( firstGeneral.HasValue )
            {
                HasGeneral.Value = true;
                GeneralID.Value = firstGeneral.Value;
            }

            // Default icon when the troop is below the configured opening level or has no general.
            // With an opening level of 10, a level 8 troop shows it even with a general, and a
            // level 12 troop shows it only when it has no general.
            ShowDefaultIcon.Value = troop.Level < (int)Local.Ins["BATTLE_UI_GENERAL_OPEN_LV"] || !firstGeneral.HasValue;

            // The level check comes first, so a below-level troop gets the opening-level text even
            // when it also has no general; a troop that meets the level and has a general leaves
            // OpenDesc unchanged.
            if (troop.Level < (int)Local.Ins["BATTLE_UI_GENERAL_OPEN_LV"])
            {
                OpenDesc.Value = CommonExtensions.GetLan("BATTLE_UI_GENERAL_OPEN_DESC");
            }
            else if (!firstGeneral.HasValue)
            {
                OpenDesc.Value = CommonExtensions.GetLan("BATTLE_UI_GENERAL_UNONFORM_DESC");
            }
        }
    }
}
