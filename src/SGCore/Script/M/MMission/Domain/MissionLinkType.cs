/*
 * Thirteen link kinds, from building and campaign jumps to world positions, chat and group war
 * reports; they take the values 0 to 12 in declaration order.
 */
namespace Assets.Src.SG.M.MMission.Domain
{
    /// <summary>
    /// 任务（及聊天链接）的跳转类型：参数列表的第一项，按名字填写
    /// </summary>
    internal enum MissionLinkType
    {
        MAIN_CITY_BUILD,
        UPGRADE_BUILDING,
        OPEN_BUILDING,
        CAMPAIGN,
        WORLD,
        LEGION,
        VIEW,
        ACTIVITY,
        ADD_FRIEND,
        JOIN_LEGION,
        GO_TO_WORLD_POSITION,
        CHAT,
        CHECK_GROUP_WAR_REPORT,
    }
}
