/*
 * Holds one supplier's capacity values per type and an optional list of supplier IDs it depends
 * on. A supplier's value for a type is its own entry plus the values of its dependencies. Each
 * dependency is resolved back through CapacityStore, so values can chain across suppliers.
 */
using System.Collections.Generic;
using System.Linq;
using FF.Common;
using FF.Common.Stream;

namespace Assets.Src.Core.Framework.Domain
{
    public class CapacitySupplier
    {
        private long mID;
        private IDictionary<CapacityType, int> mCapacitys;
        private IList<long> mDependIDs;
        private bool mAboutPower;

        /// <summary>
        /// Private, so instances come only from Create, which sets the ID and an empty capacity
        /// map.
        /// </summary>
        private CapacitySupplier()
        {
        }

        public static CapacitySupplier Create(long id)
        {
            CapacitySupplier supplier = new CapacitySupplier();
            supplier.mID = id;
            supplier.mCapacitys = new Dictionary<CapacityType, int>();

            return supplier;
        }

        public long ID
        {
            get { return mID; }
        }

        public bool AboutPower
        {
            get { return mAboutPower; }
            set { mAboutPower = value; }
        }

        public bool HasDepend
        {
            get { return mDependIDs.IsNotBlank(); }
        }

        public Stream<long> DependIDs
        {
            get { return mDependIDs.Stream(); }
        }

        public void AddDepend(long id)
        {
            // The depend list stays null until the first dependency is added.
            if (mDependIDs.IsNull())
                mDependIDs = new List<long>();
            mDependIDs.Add(id);
        }

        public int GetValue(CapacityType type)
        {
            int value = 0;
            // A type with no entry contributes 0 before the dependencies are added.
            if (mCapacitys.ContainsKey(type))
            {
                value = mCapacitys[type];
            }

            value += mDependIDs.Stream().Map(i => GetOtherValue(i, type)).Sum();

            return value;
        }

        public void SetValue(CapacityType type, int value) 
        {
            mCapacitys[type] = value;
        }

        public void Clear()
        {
            mCapacitys.Clear();
            // Sets the dependencies back to null, the same state as before any AddDepend call.
            mDependIDs = null;
        }

        /// <summary>
        /// Indexer that reads and writes the same values as GetValue and SetValue, including
        /// dependency totals on read.
        /// </summary>
        public int this[CapacityType index]
        {
            get
            {
                return GetValue(index);
            }
            set
            {
                SetValue(index, value);
            }
        }

        private int GetOtherValue(long id, CapacityType type)
        {
            return CapacityStore.Ins.GetSupplierValue(id, type);
        }
    }
}
