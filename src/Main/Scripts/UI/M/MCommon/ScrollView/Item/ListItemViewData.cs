using Assets.Src.SG.M.MCommon.PlayerInfo;

namespace Assets.Src.SG.M.MCommon.ScrollView.Item
{
    /// <summary>
    /// 玩家列表的一行(头像、名字、等级), 由 BasicPlayer 更新
    /// </summary>
    class ListItemViewData : BasicPlayerViewData
    {
    }
}
