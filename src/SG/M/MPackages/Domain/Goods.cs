/*
 * Tracks the count of one goods item as a stored number plus a separate local number, and raises
 * an event with the signed change whenever the combined count changes. The static details come
 * from the wrapped GoodsModel.
 */
using System;

using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MPackages.Domain 
{
	class Goods : BasicItem<GoodsModel> {
		/// <summary>
		/// Local adjustment added on top of mNumber; every AlterNumber call resets it to zero.
		/// </summary>
		int mLocalNumber = 0;

		long mNumber = 0;

		public Goods (GoodsModel model) : base(model)
		{
		}

		/// <summary>
		/// Example: mNumber 10 and mLocalNumber 3 give Number 13; AlterNumber(5) makes it 15 with
		/// local 0, firing a delta of 2. AlterNumber(3) would leave Number at 13, so no event
		/// fires.
		/// </summary>
		public void AlterNumber(long alterNumber)
        {
            var prev = Number;
            mNumber += alterNumber;
            mLocalNumber = 0;
            CheckNumber(prev, Number);
        }

        public void UpdateLocalNumber(int num)
        {
            var prev = Number;
            mLocalNumber = num;
            CheckNumber(prev, Number);
        }

        /// <summary>
        /// Fires onGoodsNumChanged only when the total changed, passing newNumber minus oldNumber,
        /// which can be negative.
        /// </summary>
        private void CheckNumber(long oldNumber, long newNumber)
        {
            if (oldNumber != newNumber)
            {
                var delta = newNumber - oldNumber;
                this.E.onGoodsNumChanged.Trigger(this, delta);
            }
        }

		public override long ID { get { return Model.ItemID; } }

        public long Number { get { return mNumber + mLocalNumber; } }

        public GoodsSpaceType SpaceType{ get {return Model.SpaceType; } }

		public Assets.Src.SG.Server.Enum.GoodsType GoodsType { get { return Model.GoodsType; } }

		public Assets.Src.SG.Server.Enum.Quality Quality { get { return Model.Quality; } }

        public bool Usable { get { return Model.Usable; } }

        public bool Showed { get { return Model.Showed; } }

        public long ExtraNum { get { return Model.ExtraNum; } }

        public string ComposeAlias { get { return Model.ComposeAlias; } }

        public int ComposeNeedNum { get { return Model.ComposeNeedNum; } }

        public string ExtraDesc { get { return Model.ExtraDesc; } }

        public string DetailDesc { get { return Model.DetailDesc; } }

        public string UsedDesc { get { return Model.UsedDesc; } }


		/// <summary>
		/// Only COST_DEMAND_GE reports the current Number; every other demand type yields 0.
		/// </summary>
		public override long GetDemandValue(Server.Enum.SGDemandType demandType)
		{
            switch (demandType)
            {
                case Server.Enum.SGDemandType.COST_DEMAND_GE:
                    return Number;
                default:
                    return 0;
            }
		}

        PackagesEventGroup E { get { return EventHelper.Ins.Get<PackagesEventGroup>(); } }
	}
}
