namespace Assets.Src.SG.M.MWorld.Domain
{
    /// <summary>
    /// 地块类型 (PlaceDTO.placeType / TextPlaceDTO.placeType 的值; ORNAMENTAL 只在客户端生成)
    /// </summary>
    public enum PlaceType
    {
        WASTELAND = 0,
        MINE = 1,
        CITY = 2,
        CAPITAL = 3,
        ORNAMENTAL = 4,
    }
}
