/*
 * Serializable config model for one shop listing. Its private fields are filled by Unity
 * serialization. The shop and tab types are stored as strings and converted to enums on every
 * read, and the item type is fixed to shop goods.
 */
using System;
using FF.IOC.Injection;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using FF.Worker;

namespace Assets.Src.SG.M.MShop.Domain
{
    [Serializable]
    class ShopGoodsModel : BasicItemModel
    {
        [UnityEngine.SerializeField]
        string shopType;
        [UnityEngine.SerializeField]
        string shopTabType;
        [UnityEngine.SerializeField]
        string goodsAlias;
        [UnityEngine.SerializeField]
        int weight;
        [UnityEngine.SerializeField]
        int buyMaxNum;
        [UnityEngine.SerializeField]
        int goodsNum;
        [UnityEngine.SerializeField]
        int fadePrice;

        public ShopGoodsModel()
        {
        }

        public ShopType ShopType
        {
            get
            {
                // Converted on each access rather than cached, so the stored string stays the
                // single source.
                return shopType.ToEnum<ShopType>();
            }
        }

        public ShopTabType ShopTabType
        {
            get
            {
                return shopTabType.ToEnum<ShopTabType>();
            }
        }

        /// <summary>
        /// Exposed as ShowWeight, although the serialized field is named weight.
        /// </summary>
        public int ShowWeight
        {
            get
            {
                return weight;
            }
        }

        public string GoodsModelAlias
        {
            get
            {
                return goodsAlias;
            }
        }

        public int GoodsNum
        {
            get
            {
                return goodsNum;
            }
        }

        public int BuyMaxNum
        {
            get
            {
                return buyMaxNum;
            }
        }

        /// <summary>
        /// A fixed value, so every instance reports shop goods whatever its data.
        /// </summary>
        public override SGItemType ItemType
        {
            get
            {
                return SGItemType.SHOP_GOODS;
            }
        }

        /// <summary>
        /// Plain read of the serialized field; no price calculation happens here.
        /// </summary>
        public int FadePrice
        {
            get
            {
                return fadePrice;
            }
        }
    }
}
