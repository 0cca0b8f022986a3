/*
 * Builds the ordered list of module descriptors from the static ModuleInfo fields declared below,
 * so each module comes after the others it depends on. GetModuleInfos reads every such field by
 * reflection. A module that reports no dependencies and is already satisfied goes straight into
 * the result. The rest wait in a pending list that is scanned again and again, and each one moves
 * over once IsSatisfyBy accepts the list built so far.
 */
using System.Collections.Generic;
using System.Reflection;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MAcademe;
using Assets.Src.SG.M.MActivity;
using Assets.Src.SG.M.MBarracks;
using Assets.Src.SG.M.MBattle;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MCampaign;
using Assets.Src.SG.M.MCampaignMap;
using Assets.Src.SG.M.MCapitalWar;
using Assets.Src.SG.M.MChat;
using Assets.Src.SG.M.MColiseum;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCreateRole;
using Assets.Src.SG.M.MDailyLogin;
using Assets.Src.SG.M.MDrawEquip;
using Assets.Src.SG.M.MEquip;
using Assets.Src.SG.M.MEscort;
using Assets.Src.SG.M.MFighter;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.M.MFriend;
using Assets.Src.SG.M.MGain;
using Assets.Src.SG.M.MGameEntry;
using Assets.Src.SG.M.MGeneral;
using Assets.Src.SG.M.MGrandCouncil;
using Assets.Src.SG.M.MGroupWar;
using Assets.Src.SG.M.MGuide;
using Assets.Src.SG.M.MHelp;
using Assets.Src.SG.M.MHome;
using Assets.Src.SG.M.MIcon;
using Assets.Src.SG.M.MImperialAward;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MLegionCampaign;
using Assets.Src.SG.M.MLegionTech;
using Assets.Src.SG.M.MLegionWelfare;
using Assets.Src.SG.M.MMail;
using Assets.Src.SG.M.MManufacture;
using Assets.Src.SG.M.MMission;
using Assets.Src.SG.M.MNovicePacks;
using Assets.Src.SG.M.MNpc;
using Assets.Src.SG.M.MOperation;
using Assets.Src.SG.M.MOptions;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MParadeGround;
using Assets.Src.SG.M.MPayPlan;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MRank;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MRoleSkill;
using Assets.Src.SG.M.MShop;
using Assets.Src.SG.M.MSkill;
using Assets.Src.SG.M.MStagedActivity;
using Assets.Src.SG.M.MTextContent;
using Assets.Src.SG.M.MTimeAward;
using Assets.Src.SG.M.MTreasure;
using Assets.Src.SG.M.MTroop;
using Assets.Src.SG.M.MVip;
using Assets.Src.SG.M.MWarehouseReserve;
using Assets.Src.SG.M.MWorld;

internal static class ModuleOutline {
    /// <summary>
    /// Wraps ModuleInfo.Create so each field below is one short call, and the constraint limits
    /// entries to BasicModule subclasses.
    /// </summary>
    private static ModuleInfo NewInfo<TModule>() where TModule : BasicModule {
        return ModuleInfo.Create<TModule>();
    }

    public static IList<ModuleInfo> GetModuleInfos() {
        // Reads static fields of both public and non-public visibility, because the descriptors
        // below have no access modifier and so are private. Reading them through GetValue also
        // runs their initializers, so the static fields are set before they are used.
        var fields = typeof(ModuleOutline).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
        // sorted holds the result in placement order, and each IsSatisfyBy check is made against
        // it.
        var sorted = new List<ModuleInfo>();
        var pending = new List<ModuleInfo>();
        foreach (var field in fields) {
            // The type test skips any static field that is not a ModuleInfo, so other static
            // fields can live in this class without joining the list.
            if (field.FieldType == typeof(ModuleInfo)) {
                var moduleInfo = (ModuleInfo)field.GetValue(null);
                // Modules with no dependencies that are also satisfied by the list so far are
                // placed in field-scan order. Every other module waits for the passes below.
                if (!moduleInfo.HasDependencys() && moduleInfo.IsSatisfyBy(sorted))
                    sorted.Add(moduleInfo);
                else 
                    pending.Add(moduleInfo);
            }
        }
        // Each pass can place modules whose requirements were met earlier in the same pass or in
        // an earlier one, so a chain such as A needing B needing C settles over several passes.
        while (pending.IsNotBlank()) {
            // The index has no step in the loop header because RemoveAt shifts the next entry into
            // slot i. Advancing only on a miss makes sure no entry is skipped.
            for (int i = 0; i < pending.Count; ) {
                var info = pending[i];
                if (info.IsSatisfyBy(sorted)) {
                    sorted.Add(info);
                    pending.RemoveAt(i);
                } else {
                    ++i;
                }
            }
        }
        // Modules are listed in placement order, so a caller that walks the list front to back
        // meets each module only after the modules it was checked against.
        return sorted;
    }


    /// <summary>
    /// Each static field adds one module. Declaring another ModuleInfo field here is enough for
    /// GetModuleInfos to include it, because fields are discovered by type and not by name.
    /// </summary>
    static ModuleInfo academe = NewInfo<AcademeModule>();
    static ModuleInfo activity = NewInfo<ActivityModule>();
    static ModuleInfo barrakcs = NewInfo<BarracksModule>();
    static ModuleInfo battle = NewInfo<BattleModule>();
    static ModuleInfo building = NewInfo<BuildingModule>();
    static ModuleInfo campaign = NewInfo<CampaignModule>();
    static ModuleInfo campaignMap = NewInfo<CampaignMapModule>();
    static ModuleInfo capitalWar = NewInfo<CapitalWarModule>();
    static ModuleInfo chat = NewInfo<ChatModule>();
    static ModuleInfo coliseum = NewInfo<ColiseumModule>();
    static ModuleInfo common = NewInfo<CommonModule>();
    static ModuleInfo createRole = NewInfo<CreateRoleModule>();
    static ModuleInfo dailyLogin = NewInfo<DailyLoginModule>();
    static ModuleInfo drawEquip = NewInfo<DrawEquipModule>();
    static ModuleInfo equip = NewInfo<EquipModule>();
    static ModuleInfo escort = NewInfo<EscortModule>();
    static ModuleInfo fighter = NewInfo<FighterModule>();
    static ModuleInfo form = NewInfo<FormModule>();
    static ModuleInfo friend = NewInfo<FriendModule>();
    static ModuleInfo gain = NewInfo<GainModule>();
    static ModuleInfo gameEntry = NewInfo<GameEntryModule>();
    static ModuleInfo general = NewInfo<GeneralModule>();
    static ModuleInfo grandCouncil = NewInfo<GrandCouncilModule>();
    static ModuleInfo groupWar = NewInfo<GroupWarModule>();
    static ModuleInfo guide = NewInfo<GuideModule>();
    static ModuleInfo help = NewInfo<HelpModule>();
    static ModuleInfo home = NewInfo<HomeModule>();
    static ModuleInfo icon = NewInfo<IconModule>();
    static ModuleInfo imperialAward = NewInfo<ImperialAwardModule>();
    static ModuleInfo legion = NewInfo<LegionModule>();
    static ModuleInfo legionCampaign = NewInfo<LegionCampaignModule>();
    static ModuleInfo legionTech = NewInfo<LegionTechModule>();
    static ModuleInfo legionWelfare = NewInfo<LegionWelfareModule>();
    static ModuleInfo mail = NewInfo<MailModule>();
    static ModuleInfo manufature = NewInfo<ManufactureModule>();
    static ModuleInfo mission = NewInfo<MissionModule>();
    static ModuleInfo novicePacks = NewInfo<NovicePacksModule>();
    static ModuleInfo npc = NewInfo<NpcModule>();
    static ModuleInfo operation = NewInfo<OperationModule>();
    static ModuleInfo options = NewInfo<OptionsModule>();
    static ModuleInfo packages = NewInfo<PackagesModule>();
    static ModuleInfo paradeGround = NewInfo<ParadeGroundModule>();
    static ModuleInfo payPlan = NewInfo<PayPlanModule>();
    static ModuleInfo player = NewInfo<PlayerModule>();
    static ModuleInfo production = NewInfo<ProductionModule>();
    static ModuleInfo rank = NewInfo<RankModule>();
    static ModuleInfo resources = NewInfo<ResourcesModule>();
    static ModuleInfo roleSkill = NewInfo<RoleSkillModule>();
    static ModuleInfo shop = NewInfo<ShopModule>();
    static ModuleInfo skill = NewInfo<SkillModule>();
    static ModuleInfo stagedActivity = NewInfo<StagedActivityModule>();
    static ModuleInfo textContent = NewInfo<TextContentModule>();
    static ModuleInfo timeAward = NewInfo<TimeAwardModule>();
    static ModuleInfo treasure = NewInfo<TreasureModule>();
    static ModuleInfo troop = NewInfo<TroopModule>();
    static ModuleInfo vip = NewInfo<VipModule>();
    static ModuleInfo warehouse = NewInfo<WRModule>();
    static ModuleInfo world = NewInfo<WorldModule>();
}
