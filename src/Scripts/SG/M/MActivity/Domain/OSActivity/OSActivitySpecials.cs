/*
 * Runtime state for one specials item: config from OSActivitySpecialsModel plus a bought count and
 * a maximum count. The counts are written only through the explicit
 * InnerOSActivitySpecials.UpdateSpecials, which callers reach via the Inner property. This keeps
 * the update off the class's own public members. Both counts read 0 until the first update.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MActivity.Domain.OSActivity
{
    internal class OSActivitySpecials : BasicItem<OSActivitySpecialsModel>, InnerOSActivitySpecials
    {
        private int mBuyTimes;
        private int mMaxTimes;

        public OSActivitySpecials(OSActivitySpecialsModel model) : base(model)
        {
        }

        public InnerOSActivitySpecials Inner
        {
            get { return this; }
        }

        public override long ID
        {
            get { return ItemID; }
        }

        public int BuyTimes
        {
            get { return mBuyTimes; }
        }

        public int MaxTimes
        {
            get { return mMaxTimes; }
        }

        void InnerOSActivitySpecials.UpdateSpecials(OSSpecialsDTO dto)
        {
            mBuyTimes = dto.buyTimes;
            mMaxTimes = dto.maxTimes;
        }
    }
}
