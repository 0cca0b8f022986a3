/*
 * Bindable data for one goods entry: an item grid, an info text and a buy-button flag. Init starts
 * the text empty and the buy button hidden.
 */
using FF.Event.Observable;
using FF.Worker;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MGeneral.Domain;

namespace Assets.Src.SG.M.MGeneral.View
{
    class GeneralGoodsItemViewData : ViewData
    { 
        public ItemGridViewData ItemGrid
        {
            get;
            private set;
        }
        public ObsVal<string> Info
        {
            get;
            private set;
        }
        public ObsVal<bool> ShowBuy
        {
            get;
            private set;
        }


        protected override void Init()
        {
            ItemGrid = NewData<ItemGridViewData>();
            Info = NewVal<string>(string.Empty);
            ShowBuy = NewVal<bool>(false);
        }
    }
}
