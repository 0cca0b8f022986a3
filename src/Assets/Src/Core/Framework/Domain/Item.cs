/*
 * Item contract extending ItemCore with an ID, a single-storage flag, demand values, supplier IDs
 * and capacity lookups in base and final forms, the final form also available from a caller-given
 * base value.
 */
using Assets.Src.SG.Server.Enum;
using System.Collections.Generic;

namespace Assets.Src.Core.Framework.Domain
{
    public interface Item : ItemCore
    {
        long ID { get; }

        /// <summary>
        /// 是否是单例，不允许重复存储
        /// </summary>
        bool Single { get; }

        long GetDemandValue(SGDemandType demandType);

        int GetValue(CapacityType type);

        IList<long> SupplierIDs { get; set; }

        int GetBaseCapacity(CapacityType type);

        int GetFinalCapacity(CapacityType type);

        int GetFinalCapacity(CapacityType type, int baseValue);
    }
}
