/*
 * Computes a goal's capacity from a list of supplier IDs looked up in CapacityStore. The base is
 * the sum of supplier values. The final value first folds in dependent capacity types through
 * CapValueTypes.Count, then applies percentage and efficiency scaling. The class also expands its
 * supplier IDs into every supplier reachable through dependencies.
 */
using System;
using System.Collections.Generic;
using FF.Common;
using FF.Common.Stream;

namespace Assets.Src.Core.Framework.Domain
{
    public class CapacityGoal
    {
        private IList<long> mSupplierIDs = new List<long>();

        public IList<long> SupplierIDs
        {
            get
            {
                return mSupplierIDs;
            }
            set
            {
                this.mSupplierIDs = value;
            }
        }

        public int GetBaseCapacity(CapacityType type)
        {
            int baseValue = 0;

            baseValue += SupplierIDs.Stream().Map(i => CapacityStore.Ins.GetSupplierValue(i, type)).Sum();

            return baseValue;
        }

        public int GetFinalCapacity(CapacityType type, int baseValue)
        {
            int incValue = 0;
            int valPct = 0;
            int effValue = 0;

            // The caller's baseValue is added on top of the suppliers' summed base for this type.
            baseValue += GetBaseCapacity(type);

            IList<CapacityType> additionDepends = CapacityTypes.GetAdditionDepends(type);

            foreach (var additionDepend in additionDepends){
                CapValueTypes.Count(CapacityTypes.GetValueType(additionDepend), GetBaseCapacity(additionDepend), ref baseValue, ref incValue, ref valPct, ref effValue);
            }

            // Percentages use units where 10000 means 100%, and each step clamps negatives to
            // zero. Example: base 100, pct 2000, inc 50 and eff 10000 give (100*1.2+50)/2 = 85.
            // The int cast truncates.
            var cap = Limit(baseValue * Limit((10000f + valPct) / 10000f) + incValue) / ((10000f + Limit(effValue)) / 10000f);

            return (int)cap;
        }

        private float Limit(float val)
        {
            return Math.Max(val, 0f);
        }

        public int GetFinalCapacity(CapacityType type)
        {
            return GetFinalCapacity(type, 0);
        }

        /// <summary>
        /// Each direct ID is added first, followed by the depend IDs of that supplier when it
        /// exists and has dependencies. Duplicates are not removed.
        /// </summary>
        public IList<long> GetAllSupplierIDs()
        {

            var ids = new List<long>();

            SupplierIDs
                .Stream()
                .Peek(i => { ids.Add(i); })
                .Map(i => { return CapacityStore.Ins.GetSupplier(i); })
                .Filter(i => i.IsNotNull() && i.HasDepend)
                .FlatMap(i => { return GetSupplierDependIDs(i); } )
                .ForEach(i => { ids.Add(i); });

            return ids;
        }

        /// <summary>
        /// Recursively appends the dependencies of each dependency that has dependencies of its
        /// own, returning them as one stream.
        /// </summary>
        public Stream<long> GetSupplierDependIDs(CapacitySupplier supplier)
        {
            var ids = supplier.DependIDs;

            foreach (var id in ids)
            {
                var subSupplier = CapacityStore.Ins.GetSupplier(id);

                if (subSupplier.IsNotNull() && subSupplier.HasDepend)
                {
                    ids = ids.Concat( GetSupplierDependIDs(subSupplier) );
                }
            }

            return ids;
        }
    }
}
