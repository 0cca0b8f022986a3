namespace Assets.Src.SG.M.MPackages.Domain
{
    /// <summary>
    /// 物品所在的空间(背包页签),由 GoodsModel.goodsSpaceType 按名字读出;
    /// 前四个与背包页面的页签一一对应(PackagesPresenter 以页签序号转换),PACKAGES 页签显示 RESOURCE、OTHER、PLUS 三类
    /// </summary>
    public enum GoodsSpaceType
    {
        PACKAGES = 0,
        RESOURCE = 1,
        OTHER = 2,
        PLUS = 3,
        CHIP = 4,
    }
}
