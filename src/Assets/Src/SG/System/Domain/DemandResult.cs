/*
 * Evaluates one demand against one item. The DemandModel computes the current and expected values
 * on first read, and they are then cached. SGDemandTypes combines them with a repeat count to give
 * the times-scaled expectation, the maximum value and whether the demand is satisfied.
 */
using System.Collections.Generic;

namespace Assets.Src.SG.System.Domain
{
    using Assets.Src.Core.Framework.Domain;
    using Assets.Src.SG.Server.Enum;

    /// <summary>
    /// 消耗结果
    /// </summary>
    public class DemandResult
    {
        private Item mItem;

        private ItemModel mModel;

        private ItemCore mSelf;

        private DemandModel mDemandModel;

        /// <summary>
        /// Cached after the first read and never reset, so a later change to the item is only seen
        /// by a new DemandResult.
        /// </summary>
        private long? mCurrValue;

        private long? mExpectValue;

        /// <summary>
        /// Multiplier used by TotalExpectValue; it starts at 1 and SetTimes changes it.
        /// </summary>
        private int mTimes = 1;

        private IDictionary<string, object> mExtParams;

        public DemandResult(ItemCore self, Item item, ItemModel model, DemandModel demandModel, IDictionary<string, object> extParams = null)
        {
            mSelf = self;
            mItem = item;
            mModel = model;
            mDemandModel = demandModel;
            mExtParams = extParams;
        }

        public Item Item { get { return mItem; } }

        public ItemModel Model { get { return mModel; } }

        public object Data { get; private set; }

        public T GetData<T>()
        {
            return (T)Data;
        }

        public long CurrValue
        {
            get
            {
                if (mCurrValue.IsNull())
                {
                    mCurrValue = mDemandModel.CountCurrValue(Item, mSelf, mExtParams);
                }

                return mCurrValue.Value;
            }
        }

        public long TotalExpectValue
        {
            get { return SGDemandTypes.CountWithTimes(DemandType, ExpectValue, mTimes); }
        }

        public long ExpectValue
        {
            get
            {
                if (mExpectValue.IsNull())
                {
                    // Reads CurrValue first, so computing the expectation also fills the
                    // current-value cache.
                    mExpectValue = mDemandModel
                        .CountExpectValue(CurrValue, Item, mSelf, mExtParams);
                }
                return mExpectValue.Value;
            }
        }

        public SGDemandType DemandType { get { return mDemandModel.DemandType; } }

        public long MaxValue
        {
            get { return SGDemandTypes.CountMaxValue(DemandType, CurrValue, ExpectValue); }
        }

        public int Times { get { return mTimes; } }

        public bool Satisfied
        {
            // Judged against the times-scaled total rather than the single ExpectValue, so
            // SetTimes changes the outcome without touching the caches.
            get { return SGDemandTypes.Judge(DemandType, CurrValue, TotalExpectValue); }
        }

        public void SetTimes(int times = 1)
        {
            mTimes = times;
        }

        public override string ToString()
        {
            // The entry labelled ExpectValue shows TotalExpectValue, and building the string
            // computes any value not yet cached.
            return "{ Item: " + Item.GetType().Name
                + ", CurrValue: " + CurrValue
                + ", ExpectValue: " + TotalExpectValue
                + ", DemandType: " + DemandType.GetName()
                + ", Satisfied: " + Satisfied
                + " }";
        }
    }

} //* namespace Assets.Src.SG.System.Domain
