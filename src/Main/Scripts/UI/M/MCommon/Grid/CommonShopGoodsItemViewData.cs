/*
 * Observable holder for a shop goods row. Callers set its values directly, since it has no update
 * method. ShowOperationBtn1 starts true, which CommonShopGoodsItem reads as showing the first
 * button and hiding the second.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCommon.Grid
{
    internal class CommonShopGoodsItemViewData : ViewData
    {
        public ItemGridViewData Goods;

        protected override void Init()
        {
            Goods = NewData<ItemGridViewData>();
            Name = NewVal(string.Empty);
            Desc = NewVal(string.Empty);
            Num = NewVal(string.Empty);
            Price = NewVal(string.Empty);
            ShowOperationBtn1 = NewVal(true);
            ItemID = NewVal(0);
        }

        public ObsVal<string> Name { get; private set; }
        public ObsVal<string> Desc { get; private set; }
        public ObsVal<string> Num { get; private set; }
        public ObsVal<string> Price { get; private set; }
        public ObsVal<bool> ShowOperationBtn1 { get; private set; }
        public ObsVal<int> ItemID { get; private set; }
    }
}
