using System.Collections.Generic;
using System.Reflection;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
//using Assets.Src.SG.M.MAcademe; // pending
//using Assets.Src.SG.M.MActivity; // pending
//using Assets.Src.SG.M.MBarracks; // pending
//using Assets.Src.SG.M.MBattle; // pending
//using Assets.Src.SG.M.MBuilding; // pending
//using Assets.Src.SG.M.MCampaign; // pending
//using Assets.Src.SG.M.MCampaignMap; // pending
//using Assets.Src.SG.M.MCapitalWar; // pending
//using Assets.Src.SG.M.MChat; // pending
//using Assets.Src.SG.M.MColiseum; // pending
using Assets.Src.SG.M.MCommon;
//using Assets.Src.SG.M.MCreateRole; // pending
//using Assets.Src.SG.M.MDailyLogin; // pending
//using Assets.Src.SG.M.MDrawEquip; // pending
//using Assets.Src.SG.M.MEquip; // pending
//using Assets.Src.SG.M.MEscort; // pending
//using Assets.Src.SG.M.MFighter; // pending
//using Assets.Src.SG.M.MForm; // pending
//using Assets.Src.SG.M.MFriend; // pending
//using Assets.Src.SG.M.MGain; // pending
using Assets.Src.SG.M.JalbeRixEntry;
//using Assets.Src.SG.M.MGeneral; // pending
//using Assets.Src.SG.M.MGrandCouncil; // pending
//using Assets.Src.SG.M.MGroupWar; // pending
//using Assets.Src.SG.M.MGuide; // pending
//using Assets.Src.SG.M.MHelp; // pending
//using Assets.Src.SG.M.MHome; // pending
//using Assets.Src.SG.M.MIcon; // pending
//using Assets.Src.SG.M.MImperialAward; // pending
//using Assets.Src.SG.M.MLegion; // pending
//using Assets.Src.SG.M.MLegionCampaign; // pending
//using Assets.Src.SG.M.MLegionTech; // pending
//using Assets.Src.SG.M.MLegionWelfare; // pending
//using Assets.Src.SG.M.MMail; // pending
//using Assets.Src.SG.M.MManufacture; // pending
//using Assets.Src.SG.M.MMission; // pending
//using Assets.Src.SG.M.MNovicePacks; // pending
//using Assets.Src.SG.M.MNpc; // pending
//using Assets.Src.SG.M.MOperation; // pending
//using Assets.Src.SG.M.MOptions; // pending
//using Assets.Src.SG.M.MPackages; // pending
//using Assets.Src.SG.M.MParadeGround; // pending
//using Assets.Src.SG.M.MPayPlan; // pending
//using Assets.Src.SG.M.MPlayer; // pending
//using Assets.Src.SG.M.MProduction; // pending
//using Assets.Src.SG.M.MRank; // pending
//using Assets.Src.SG.M.MResources; // pending
//using Assets.Src.SG.M.MRoleSkill; // pending
//using Assets.Src.SG.M.MShop; // pending
//using Assets.Src.SG.M.MSkill; // pending
//using Assets.Src.SG.M.MStagedActivity; // pending
//using Assets.Src.SG.M.MTextContent; // pending
//using Assets.Src.SG.M.MTimeAward; // pending
//using Assets.Src.SG.M.MTreasure; // pending
//using Assets.Src.SG.M.MTroop; // pending
//using Assets.Src.SG.M.MVip; // pending
//using Assets.Src.SG.M.MWarehouseReserve; // pending
//using Assets.Src.SG.M.MWorld; // pending

internal static class ModuleOutline {
    private static ModuleInfo NewInfo<TModule>() where TModule : BasicModule {
        return ModuleInfo.Create<TModule>();
    }

    public static IList<ModuleInfo> GetModuleInfos() {
        var fields = typeof(ModuleOutline).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
        var sorted = new List<ModuleInfo>();
        var pending = new List<ModuleInfo>();
        foreach (var field in fields) {
            if (field.FieldType == typeof(ModuleInfo)) {
                var moduleInfo = (ModuleInfo)field.GetValue(null);
                if (!moduleInfo.HasDependencys() && moduleInfo.IsSatisfyBy(sorted))
                    sorted.Add(moduleInfo);
                else 
                    pending.Add(moduleInfo);
            }
        }
        while (pending.IsNotBlank()) {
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
        return sorted;
    }


    //static ModuleInfo academe = NewInfo<AcademeModule>(); // pending
    //static ModuleInfo activity = NewInfo<ActivityModule>(); // pending
    //static ModuleInfo barrakcs = NewInfo<BarracksModule>(); // pending
    //static ModuleInfo battle = NewInfo<BattleModule>(); // pending
    //static ModuleInfo building = NewInfo<BuildingModule>(); // pending
    //static ModuleInfo campaign = NewInfo<CampaignModule>(); // pending
    //static ModuleInfo campaignMap = NewInfo<CampaignMapModule>(); // pending
    //static ModuleInfo capitalWar = NewInfo<CapitalWarModule>(); // pending
    //static ModuleInfo chat = NewInfo<ChatModule>(); // pending
    //static ModuleInfo coliseum = NewInfo<ColiseumModule>(); // pending
    static ModuleInfo common = NewInfo<CommonModule>();
    //static ModuleInfo createRole = NewInfo<CreateRoleModule>(); // pending
    //static ModuleInfo dailyLogin = NewInfo<DailyLoginModule>(); // pending
    //static ModuleInfo drawEquip = NewInfo<DrawEquipModule>(); // pending
    //static ModuleInfo equip = NewInfo<EquipModule>(); // pending
    //static ModuleInfo escort = NewInfo<EscortModule>(); // pending
    //static ModuleInfo fighter = NewInfo<FighterModule>(); // pending
    //static ModuleInfo form = NewInfo<FormModule>(); // pending
    //static ModuleInfo friend = NewInfo<FriendModule>(); // pending
    //static ModuleInfo gain = NewInfo<GainModule>(); // pending
    static ModuleInfo gameEntry = NewInfo<GameEntryModule>();
    //static ModuleInfo general = NewInfo<GeneralModule>(); // pending
    //static ModuleInfo grandCouncil = NewInfo<GrandCouncilModule>(); // pending
    //static ModuleInfo groupWar = NewInfo<GroupWarModule>(); // pending
    //static ModuleInfo guide = NewInfo<GuideModule>(); // pending
    //static ModuleInfo help = NewInfo<HelpModule>(); // pending
    //static ModuleInfo home = NewInfo<HomeModule>(); // pending
    //static ModuleInfo icon = NewInfo<IconModule>(); // pending
    //static ModuleInfo imperialAward = NewInfo<ImperialAwardModule>(); // pending
    //static ModuleInfo legion = NewInfo<LegionModule>(); // pending
    //static ModuleInfo legionCampaign = NewInfo<LegionCampaignModule>(); // pending
    //static ModuleInfo legionTech = NewInfo<LegionTechModule>(); // pending
    //static ModuleInfo legionWelfare = NewInfo<LegionWelfareModule>(); // pending
    //static ModuleInfo mail = NewInfo<MailModule>(); // pending
    //static ModuleInfo manufature = NewInfo<ManufactureModule>(); // pending
    //static ModuleInfo mission = NewInfo<MissionModule>(); // pending
    //static ModuleInfo novicePacks = NewInfo<NovicePacksModule>(); // pending
    //static ModuleInfo npc = NewInfo<NpcModule>(); // pending
    //static ModuleInfo operation = NewInfo<OperationModule>(); // pending
    //static ModuleInfo options = NewInfo<OptionsModule>(); // pending
    //static ModuleInfo packages = NewInfo<PackagesModule>(); // pending
    //static ModuleInfo paradeGround = NewInfo<ParadeGroundModule>(); // pending
    //static ModuleInfo payPlan = NewInfo<PayPlanModule>(); // pending
    //static ModuleInfo player = NewInfo<PlayerModule>(); // pending
    //static ModuleInfo production = NewInfo<ProductionModule>(); // pending
    //static ModuleInfo rank = NewInfo<RankModule>(); // pending
    //static ModuleInfo resources = NewInfo<ResourcesModule>(); // pending
    //static ModuleInfo roleSkill = NewInfo<RoleSkillModule>(); // pending
    //static ModuleInfo shop = NewInfo<ShopModule>(); // pending
    //static ModuleInfo skill = NewInfo<SkillModule>(); // pending
    //static ModuleInfo stagedActivity = NewInfo<StagedActivityModule>(); // pending
    //static ModuleInfo textContent = NewInfo<TextContentModule>(); // pending
    //static ModuleInfo timeAward = NewInfo<TimeAwardModule>(); // pending
    //static ModuleInfo treasure = NewInfo<TreasureModule>(); // pending
    //static ModuleInfo troop = NewInfo<TroopModule>(); // pending
    //static ModuleInfo vip = NewInfo<VipModule>(); // pending
    //static ModuleInfo warehouse = NewInfo<WRModule>(); // pending
    //static ModuleInfo world = NewInfo<WorldModule>(); // pending
}
