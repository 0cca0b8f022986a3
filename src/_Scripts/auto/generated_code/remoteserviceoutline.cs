/*
 * Builds the list of remote service types by reading back this class's own static fields instead
 * of keeping a separate list. The class holds one private static Type field for each service
 * class. GetRemoteServiceTypes reflects over all static fields, keeps those declared as Type whose
 * value is RemoteService or a subclass of it, and returns those values. To add a service, you only
 * add a field set to typeof of its class; the field's name is never read. No state is kept between
 * calls, and each call builds a fresh list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Assets.Src.SG.Server.Service;

/// <summary>
/// 远程服务目录类
/// </summary>
static class RemoteServiceOutline
{
    /// <summary>
    /// APIRemoteService
    /// </summary>
    private static Type APIRemoteService = typeof(Assets.Src.SG.Server.Service.APIRemoteService);

    /// <summary>
    /// ActivityRemoteService
    /// </summary>
    private static Type ActivityRemoteService = typeof(Assets.Src.SG.Server.Service.ActivityRemoteService);

    /// <summary>
    /// ActivitySwitchRemoteService
    /// </summary>
    private static Type ActivitySwitchRemoteService = typeof(Assets.Src.SG.Server.Service.ActivitySwitchRemoteService);

    /// <summary>
    /// ActivitySwitchesRemoteService
    /// </summary>
    private static Type ActivitySwitchesRemoteService = typeof(Assets.Src.SG.Server.Service.ActivitySwitchesRemoteService);

    /// <summary>
    /// BattleRemoteService
    /// </summary>
    private static Type BattleRemoteService = typeof(Assets.Src.SG.Server.Service.BattleRemoteService);

    /// <summary>
    /// BuildingRemoteService
    /// </summary>
    private static Type BuildingRemoteService = typeof(Assets.Src.SG.Server.Service.BuildingRemoteService);

    /// <summary>
    /// CampaignRemoteService
    /// </summary>
    private static Type CampaignRemoteService = typeof(Assets.Src.SG.Server.Service.CampaignRemoteService);

    /// <summary>
    /// CapitalWarRemoteService
    /// </summary>
    private static Type CapitalWarRemoteService = typeof(Assets.Src.SG.Server.Service.CapitalWarRemoteService);

    /// <summary>
    /// ChatRemoteService
    /// </summary>
    private static Type ChatRemoteService = typeof(Assets.Src.SG.Server.Service.ChatRemoteService);

    /// <summary>
    /// ClientDBRemoteService
    /// </summary>
    private static Type ClientDBRemoteService = typeof(Assets.Src.SG.Server.Service.ClientDBRemoteService);

    /// <summary>
    /// ColiseumRemoteService
    /// </summary>
    private static Type ColiseumRemoteService = typeof(Assets.Src.SG.Server.Service.ColiseumRemoteService);

    /// <summary>
    /// DailyLoginRemoteService
    /// </summary>
    private static Type DailyLoginRemoteService = typeof(Assets.Src.SG.Server.Service.DailyLoginRemoteService);

    /// <summary>
    /// EquipRemoteService
    /// </summary>
    private static Type EquipRemoteService = typeof(Assets.Src.SG.Server.Service.EquipRemoteService);

    /// <summary>
    /// EscortRemoteService
    /// </summary>
    private static Type EscortRemoteService = typeof(Assets.Src.SG.Server.Service.EscortRemoteService);

    /// <summary>
    /// FormRemoteService
    /// </summary>
    private static Type FormRemoteService = typeof(Assets.Src.SG.Server.Service.FormRemoteService);

    /// <summary>
    /// FriendRemoteService
    /// </summary>
    private static Type FriendRemoteService = typeof(Assets.Src.SG.Server.Service.FriendRemoteService);

    /// <summary>
    /// GeneralRemoteService
    /// </summary>
    private static Type GeneralRemoteService = typeof(Assets.Src.SG.Server.Service.GeneralRemoteService);

    /// <summary>
    /// GiftRemoteService
    /// </summary>
    private static Type GiftRemoteService = typeof(Assets.Src.SG.Server.Service.GiftRemoteService);

    /// <summary>
    /// GroupWarRemoteService
    /// </summary>
    private static Type GroupWarRemoteService = typeof(Assets.Src.SG.Server.Service.GroupWarRemoteService);

    /// <summary>
    /// ImperialAwardRemoteService
    /// </summary>
    private static Type ImperialAwardRemoteService = typeof(Assets.Src.SG.Server.Service.ImperialAwardRemoteService);

    /// <summary>
    /// InvitationRemoteService
    /// </summary>
    private static Type InvitationRemoteService = typeof(Assets.Src.SG.Server.Service.InvitationRemoteService);

    /// <summary>
    /// LeaderRemoteService
    /// </summary>
    private static Type LeaderRemoteService = typeof(Assets.Src.SG.Server.Service.LeaderRemoteService);

    /// <summary>
    /// LegionRemoteService
    /// </summary>
    private static Type LegionRemoteService = typeof(Assets.Src.SG.Server.Service.LegionRemoteService);

    /// <summary>
    /// LegionTechRemoteService
    /// </summary>
    private static Type LegionTechRemoteService = typeof(Assets.Src.SG.Server.Service.LegionTechRemoteService);

    /// <summary>
    /// LegionWelfareRemoteService
    /// </summary>
    private static Type LegionWelfareRemoteService = typeof(Assets.Src.SG.Server.Service.LegionWelfareRemoteService);

    /// <summary>
    /// MailRemoteService
    /// </summary>
    private static Type MailRemoteService = typeof(Assets.Src.SG.Server.Service.MailRemoteService);

    /// <summary>
    /// MealRemoteService
    /// </summary>
    private static Type MealRemoteService = typeof(Assets.Src.SG.Server.Service.MealRemoteService);

    /// <summary>
    /// MissionRemoteService
    /// </summary>
    private static Type MissionRemoteService = typeof(Assets.Src.SG.Server.Service.MissionRemoteService);

    /// <summary>
    /// OSActivityRemoteService
    /// </summary>
    private static Type OSActivityRemoteService = typeof(Assets.Src.SG.Server.Service.OSActivityRemoteService);

    /// <summary>
    /// PackagesRemoteService
    /// </summary>
    private static Type PackagesRemoteService = typeof(Assets.Src.SG.Server.Service.PackagesRemoteService);

    /// <summary>
    /// PayPlanRemoteService
    /// </summary>
    private static Type PayPlanRemoteService = typeof(Assets.Src.SG.Server.Service.PayPlanRemoteService);

    /// <summary>
    /// PlayerRemoteService
    /// </summary>
    private static Type PlayerRemoteService = typeof(Assets.Src.SG.Server.Service.PlayerRemoteService);

    /// <summary>
    /// ProduceRemoteService
    /// </summary>
    private static Type ProduceRemoteService = typeof(Assets.Src.SG.Server.Service.ProduceRemoteService);

    /// <summary>
    /// RankRemoteService
    /// </summary>
    private static Type RankRemoteService = typeof(Assets.Src.SG.Server.Service.RankRemoteService);

    /// <summary>
    /// ResourcesRemoteService
    /// </summary>
    private static Type ResourcesRemoteService = typeof(Assets.Src.SG.Server.Service.ResourcesRemoteService);

    /// <summary>
    /// RoleSkillRemoteService
    /// </summary>
    private static Type RoleSkillRemoteService = typeof(Assets.Src.SG.Server.Service.RoleSkillRemoteService);

    /// <summary>
    /// RouletteRemoteService
    /// </summary>
    private static Type RouletteRemoteService = typeof(Assets.Src.SG.Server.Service.RouletteRemoteService);

    /// <summary>
    /// ScienceRemoteService
    /// </summary>
    private static Type ScienceRemoteService = typeof(Assets.Src.SG.Server.Service.ScienceRemoteService);

    /// <summary>
    /// ShopRemoteService
    /// </summary>
    private static Type ShopRemoteService = typeof(Assets.Src.SG.Server.Service.ShopRemoteService);

    /// <summary>
    /// SoldierDialRemoteService
    /// </summary>
    private static Type SoldierDialRemoteService = typeof(Assets.Src.SG.Server.Service.SoldierDialRemoteService);

    /// <summary>
    /// SoldierRemoteService
    /// </summary>
    private static Type SoldierRemoteService = typeof(Assets.Src.SG.Server.Service.SoldierRemoteService);

    /// <summary>
    /// TechRemoteService
    /// </summary>
    private static Type TechRemoteService = typeof(Assets.Src.SG.Server.Service.TechRemoteService);

    /// <summary>
    /// TimeAwardRemoteService
    /// </summary>
    private static Type TimeAwardRemoteService = typeof(Assets.Src.SG.Server.Service.TimeAwardRemoteService);

    /// <summary>
    /// TreasureBoxRemoteService
    /// </summary>
    private static Type TreasureBoxRemoteService = typeof(Assets.Src.SG.Server.Service.TreasureBoxRemoteService);

    /// <summary>
    /// VipRemoteService
    /// </summary>
    private static Type VipRemoteService = typeof(Assets.Src.SG.Server.Service.VipRemoteService);

    /// <summary>
    /// WorldRemoteService
    /// </summary>
    private static Type WorldRemoteService = typeof(Assets.Src.SG.Server.Service.WorldRemoteService);

    /// <summary>
    /// 获取远程服务类型集合
    /// </summary>
    public static IList<Type> GetRemoteServiceTypes()
    {
        // Static is combined with both Public and NonPublic because every service field is
        // private; without NonPublic none would be found and the result would be an empty list.
        // Instance fields are not requested, and a static class cannot have any. Reflection does
        // not promise that fields come back in declaration order, so the order of the returned
        // list should not be relied on.
        FieldInfo[] serviceFs = typeof(RemoteServiceOutline).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
        // A new list is made on every call, so a caller can change the returned list without
        // affecting what later calls return.
        List<Type> outline = new List<Type>();
        // Every static field is visited once, and the two checks below decide whether its value
        // goes into the list.
        foreach (FieldInfo f in serviceFs)
        {
            // This compares the declared field type exactly, so a field declared as object, even
            // one holding a Type, would be skipped. Every field shown is declared as Type, so each
            // one passes this check.
            if (f.FieldType == typeof(System.Type))
            {
                // The argument is null because the fields are static and no instance exists. The
                // cast cannot fail after the check above, but a field that was never assigned
                // would give null here.
                Type serviceType = (Type)f.GetValue(null);
                // Keeps only types that are RemoteService or derive from it, such as
                // ActivityRemoteService, which is declared as a RemoteService subclass.
                // IsAssignableFrom returns false for a null argument, so an unassigned field is
                // dropped rather than causing an exception.
                if (typeof(Assets.Src.SG.System.RemoteService).IsAssignableFrom(serviceType))
                {
                    // Nothing removes duplicates: if two fields held the same type, it would
                    // appear in the list twice.
                    outline.Add(serviceType);
                }
            }
        }
        // If no field passes both checks, the result is an empty list, never null.
        return outline;
    }
}
