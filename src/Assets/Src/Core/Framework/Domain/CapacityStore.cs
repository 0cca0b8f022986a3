/*
 * Holds one shared, eagerly created store of capacity suppliers and goals, each keyed by a long
 * ID. Server DTOs replace a supplier's values and raise OnSupplierChanged. Models only add
 * suppliers that are not already present, and raise no event. Goals map to lists of supplier IDs.
 * Lookups for unknown suppliers or goals return 0, null or a shared empty list instead of
 * throwing. The Player methods forward to the goal queries with one fixed goal ID.
 */
using System;
using System.Collections.Generic;
using FF.Common;
using FF.Event;
using Assets.Src.SG.Server.DTO;
using SLua;

namespace Assets.Src.Core.Framework.Domain
{
    [CustomLuaClass]
    public class CapacityStore
    {
        private static CapacityStore ins = new CapacityStore();

        private IDictionary<long, CapacitySupplier> mSupplierDic;
        private IDictionary<long, CapacityGoal> mGoalDic;
        /// <summary>
        /// Shared read-only list returned for unknown goals and assigned to goals whose suppliers
        /// are cleared. Adding to it throws NotSupportedException.
        /// </summary>
        private IList<long> mEmptySupplierIDs;
        private Event<CapacityStore, CapacitySupplier> mOnSupplierChanged = new Event<CapacityStore, CapacitySupplier>();

        private CapacityStore()
        {
            mSupplierDic = new Dictionary<long, CapacitySupplier>();
            mGoalDic = new Dictionary<long, CapacityGoal>();
            mEmptySupplierIDs = new List<long>().AsReadOnly();
        }

        public static CapacityStore Ins
        {
            get { return ins; }
        }

        public Event<CapacityStore, CapacitySupplier> OnSupplierChanged
        {
            get { return mOnSupplierChanged; }
        }

        /// <summary>
        /// An existing supplier is cleared and refilled in place rather than replaced, so
        /// references obtained earlier from GetSupplier see the new values.
        /// </summary>
        public void AddOrUpdateSupplier(CapacityItemDTO dto)
        {
            if(dto.IsNull())
                return;

            CapacitySupplier supplier;
            if (mSupplierDic.TryGetValue(dto.id, out supplier))
            {
                supplier.Clear();
            }
            else
            {
                supplier = CapacitySupplier.Create(dto.id);
                mSupplierDic.Add(supplier.ID, supplier);
            }

            supplier.AboutPower = dto.aboutPower;

            if (dto.capacities.IsNotBlank())
            {
                dto.capacities.ForEach(i => {

                    supplier.SetValue((CapacityType)i.capacity, i.value);

                });
            }

            // Dependencies are re-added after Clear, so the supplier ends up with exactly the
            // DTO's dependency set.
            dto.dependSuppliers.Stream().ForEach(i =>
            {
                supplier.AddDepend(i);
            });

            // Fires once per call, after all values and dependencies are set, for new and updated
            // suppliers alike.
            mOnSupplierChanged.Trigger(this, supplier);
        }

        /// <summary>
        /// Only the supplier entry is dropped. Goals listing this ID keep it, and GetSupplierValue
        /// then yields 0 for it.
        /// </summary>
        public void RemoveSupplier(long id)
        {
            mSupplierDic.Remove(id);
        }

        /// <summary>
        /// Unlike AddOrUpdateSupplier, an ID that is already stored is left untouched and no change
        /// event is raised.
        /// </summary>
        public void AddSupplier(CapacitySupplierModel model)
        {
            if (!mSupplierDic.ContainsKey(model.ID))
            {
                var supplier = CapacitySupplier.Create(model.ID);
                mSupplierDic.Add(supplier.ID, supplier);

                if (model.Capacitys.IsNotBlank())
                {
                    model.Capacitys.Stream().ForEach(i =>
                    {
                        supplier.SetValue(i.Type, i.Value);
                    });
                }

                if (model.DependIDs.IsNotBlank())
                {
                    model.DependIDs.Stream().ForEach(i =>
                    {
                        supplier.AddDepend(i);
                    });
                }
            }
        }

        public CapacitySupplier GetSupplier(long id)
        {
            CapacitySupplier supplier;
            if (mSupplierDic.TryGetValue(id, out supplier))
            {
                return supplier;
            }
            return null;
        }

        /// <summary>
        /// Used only when a non-blank supplier list is set, so lookups alone never create goals.
        /// </summary>
        private CapacityGoal GetOrCreateGoal(long id) 
        {
            CapacityGoal goal;
            if (!mGoalDic.TryGetValue(id, out goal))
            {
                goal = new CapacityGoal();
                mGoalDic.Add(id, goal);
            }

            return goal;
        }

        /// <summary>
        /// A missing supplier reads as 0 for every capacity type.
        /// </summary>
        public int GetSupplierValue(long supplierID, CapacityType type)
        {
            var supplier = GetSupplier(supplierID);
            if (supplier.IsNotNull())
                return supplier.GetValue(type);

            return 0;
        }

        /// <summary>
        /// A blank list never creates a goal. An existing goal is reset to the shared empty list,
        /// and an unknown goal stays unknown.
        /// </summary>
        public void SetGoalSupplierIDs(long goalID, IList<long> supplierIDs)
        {
            if (supplierIDs.IsNotBlank())
            {
                var goal = GetOrCreateGoal(goalID);
                goal.SupplierIDs = supplierIDs;
            }
            else
            {
                CapacityGoal goal;
                if (mGoalDic.TryGetValue(goalID, out goal))
                    goal.SupplierIDs = mEmptySupplierIDs;
            }
        }

        public IList<long> GetGoalSupplierIDs(long goalID)
        {
            CapacityGoal goal;
            if (mGoalDic.TryGetValue(goalID, out goal))
            {
                return goal.SupplierIDs;
            }

            return mEmptySupplierIDs;
        }

        /// <summary>
        /// Unknown goals report 0 base capacity.
        /// </summary>
        public int GetBaseCapacity(long goalID, CapacityType type)
        {
            CapacityGoal goal;
            if (mGoalDic.TryGetValue(goalID, out goal))
            {
                return goal.GetBaseCapacity(type);
            }
            return 0;
        }

        public int GetFinalCapacity(long goalID, CapacityType type)
        {
            CapacityGoal goal;
            if (mGoalDic.TryGetValue(goalID, out goal))
            {
                return goal.GetFinalCapacity(type);
            }
            return 0;
        }

        /// <summary>
        /// Passes a caller-chosen base value to the goal. Unknown goals still return 0, not
        /// baseValue.
        /// </summary>
        public int GetFinalCapacity(long goalID, CapacityType type, int baseValue)
        {
            CapacityGoal goal;
            if (mGoalDic.TryGetValue(goalID, out goal))
            {
                return goal.GetFinalCapacity(type, baseValue);
            }
            return 0;
        }

        /// <summary>
        /// The player is stored as an ordinary goal under this fixed ID, so its suppliers are set
        /// through SetGoalSupplierIDs with that ID.
        /// </summary>
        public int GetPlayerBaseCapacity(CapacityType type)
        {
            return GetBaseCapacity(1000000000L, type);
        }

        public int GetPlayerFinalCapacity(CapacityType type)
        {
            return GetFinalCapacity(1000000000L, type);
        }

        public int GetPlayerFinalCapacity(CapacityType type, int baseValue)
        {
            return GetFinalCapacity(1000000000L, type, baseValue);
        }
    }
}
