namespace Assets.Src.SG.M.MWorld
{
    /// <summary>
    /// 世界视图当前所处的状态: 主城 或 海外(大地图)
    /// </summary>
    public enum WorldState
    {
        MAIN_CITY = 0,
        OVERSEAS = 1,
    }
}
