/*
 * Shop goods item built from a shop goods model plus a runtime ID. Display fields such as weight,
 * alias, bundle count, purchase cap and tab come straight from the model, while number, discount,
 * price and the goods model can be set per instance. The name is derived from the attached goods
 * model and colored by its quality.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MShop.Domain
{
    class ShopGoods : BasicItem<ShopGoodsModel>
    {
        long mID;

        public ShopGoods(ShopGoodsModel model, long ID) : base(model)
        {
            mID = ID;
        }

        /// <summary>
        /// Overrides the base ID with the one given to the constructor rather than anything from
        /// the model.
        /// </summary>
        public override long ID
        {
            get
            {
                return mID;
            }
        }

        public int Number
        {
            get;
            set;
        }

        public double Discount
        {
            get;
            set;
        }

        public int Price
        {
            get;
            set;
        }

        public int ShowWeight
        {
            get
            {
                return Model.ShowWeight;
            }
        }

        public string GoodsModelAlias
        {
            get
            {
                return Model.GoodsModelAlias;
            }
        }

        public GoodsModel GoodsModel
        {
            get;
            set;
        }

        public int GoodsNum
        {
            get
            {
                return Model.GoodsNum;
            }
        }

        public int MaxNumber
        {
            get
            {
                return Model.BuyMaxNum;
            }
        }

        public override string Name
        {
            get
            {
                // With no goods model assigned, the name is empty; a name "A" with extra desc "B"
                // becomes "A[B]" before being colored by quality.
                if (GoodsModel.IsNotNull())
                {
                    string name = GoodsModel.Name;
                    if (GoodsModel.ExtraDesc.IsNotBlank())
                    {
                        name = name + "[" + GoodsModel.ExtraDesc + "]";
                    }
                    return name.FormatColor(Qualitys.GetColor(GoodsModel.Quality));
                }
                return string.Empty;
            }
        }

        public ShopTabType ShopTabType
        {
            get
            {
                return Model.ShopTabType;
            }
        }
    }
}
