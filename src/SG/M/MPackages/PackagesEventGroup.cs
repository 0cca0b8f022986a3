/*
 * Declares the packages event channels: goods being used, a change in a goods total carrying the
 * signed delta, and a change raised by the service with an int.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MPackages.View;
using FF.Event;

namespace Assets.Src.SG.M.MPackages {
	class PackagesEventGroup : EventGroup
    {
        public readonly Event<PackagesPresenter, Goods> onGoodsUsed;
        /// <summary>
        /// GoodsModel整体数量变化时触发的event
        /// </summary>
        public readonly Event<Goods, long> onGoodsNumChanged;
        public readonly Event<PackagesService, int> onGoodsChanged;

        /// <summary>
        /// Readonly events can only be assigned here.
        /// </summary>
        public PackagesEventGroup()
        {
            InitEvent(out onGoodsUsed);
            InitEvent(out onGoodsNumChanged);
            InitEvent(out onGoodsChanged);
        }
	}
}
