namespace Assets.Src.Core.Framework.Domain
{
    /// <summary>
    /// 物品提供者: 各服务向 ItemService 注册, 按物品ID给出其单例物品
    /// </summary>
    public interface ItemProvider
    {
        Item GetSingleItem(int itemID);
    }
}
