/*
 * Shop event group with three events: shop changed and goods bought carry the shop service, and
 * auto-buy success carries a string.
 */
using Assets.Src.Core.Framework;
using FF.Event;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MEquip.Domain;

namespace Assets.Src.SG.M.MShop
{
    class ShopEventGroup : EventGroup
    {
        public readonly Event<ShopService> onShopChanged;
        public readonly Event<ShopService> onShopGoodsBuyed;
        public readonly Event<string> onAutoBuyGoodsSucc;

        public ShopEventGroup()
        {
            InitEvent(out onShopChanged);
            InitEvent(out onShopGoodsBuyed);
            InitEvent(out onAutoBuyGoodsSucc);
        }
    }
}
