namespace Assets.Src.SG.M.MGrandCouncil.Domain
{
    /// <summary>
    /// 军机处入口类型（配置 GRAND_COUNCIL_ENTRY_LIST 中 viewParams[0] 按名字解析）
    /// </summary>
    public enum GrandCouncilEntryType
    {
        CAMPAIGN,           // 战役
        LEGION_CAMPAIGN,    // 军团副本
        GENERAL,            // 训练
        EQUIP_SMITH,        // 重铸
        EQUIP_CAMPAIGN,     // 装备副本
        SIGNIN,             // 签到
        COLISEUM,           // 竞技场
        ESCORT,             // 护送
    }
}
