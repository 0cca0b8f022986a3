/*
 * Base for items backed by a model of type TModel. Identity and naming come straight from the
 * model. Every capacity query and the goal supplier list are delegated to the shared
 * CapacityStore, keyed by the abstract ID, so a subclass must supply ID.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.Core.Framework.Domain
{
    public abstract class BasicItem<TModel> : Item, ItemCore where TModel : ItemModel
    {
        private TModel mModel;

        public abstract long ID { get; }

        public BasicItem(TModel model)
        {
            mModel = model;
        }

        public string Alias
        {
            get { return mModel.Alias; }
        }

        public int ItemID
        {
            get { return mModel.ItemID; }
        }

        public virtual string Name
        {
            get { return mModel.Name; }
        }

        public SGItemType ItemType
        {
            get { return mModel.ItemType; }
        }

        public bool Single
        {
            get { return ItemID == ID; }
        }

        /// <summary>
        /// Returns 0 for every demand type unless a subclass overrides it.
        /// </summary>
        public virtual long GetDemandValue(SGDemandType demandType)
        {
            return 0;
        }

        /// <summary>
        /// Reads the raw supplier value registered under ID, rather than the base or final capacity
        /// computed by the store.
        /// </summary>
        public int GetValue(CapacityType type)
        {
            return CapacityStore.Ins.GetSupplierValue(ID, type);
        }

        public virtual int GetBaseCapacity(CapacityType type)
        {
            return CapacityStore.Ins.GetBaseCapacity(ID, type);
        }

        public virtual int GetFinalCapacity(CapacityType type)
        {
            return CapacityStore.Ins.GetFinalCapacity(ID, type);
        }

        public virtual int GetFinalCapacity(CapacityType type, int baseValue)
        {
            return CapacityStore.Ins.GetFinalCapacity(ID, type, baseValue);
        }

        public TModel Model
        {
            get { return mModel; }
        }

        /// <summary>
        /// Nothing is kept on the item: reads and writes go to the store under ID, so instances
        /// with the same ID see the same list.
        /// </summary>
        public virtual IList<long> SupplierIDs
        {
            get { return CapacityStore.Ins.GetGoalSupplierIDs(ID); }
            set { CapacityStore.Ins.SetGoalSupplierIDs(ID, value); }
        }
    }
}
