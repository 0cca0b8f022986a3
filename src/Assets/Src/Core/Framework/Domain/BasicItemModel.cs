/*
 * Defines a serializable, abstract item whose serialized fields are exposed through read-only
 * virtual properties that subclasses may override. Subclasses must supply ItemType. GetActionPlan
 * searches the plans for one matching a given action.
 */
using System.Collections.Generic;
using UnityEngine;
using FF.Common;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.Core.Framework.Domain
{
    [System.Serializable]
    public abstract class BasicItemModel : ItemModel, ItemCore
    {
        [SerializeField]
        private string name = string.Empty;

        [SerializeField]
        private string iconName = string.Empty;

        [SerializeField]
        private int itemID;

        [SerializeField]
        private string alias;

        [SerializeField]
        private ActionPlanModel[] actionPlans;

        [SerializeField]
        private AwardModel[] awards;

        [SerializeField]
        private CapacitySupplierModel capacitySupplier;

        protected BasicItemModel()
        {
        }

        public virtual int ItemID
        {
            get { return itemID; }
        }

        public virtual string Alias
        {
            get { return alias; }
        }

        public virtual string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Returns the serialized array typed as IList, so callers index the backing array directly
        /// rather than a copy.
        /// </summary>
        public virtual IList<ActionPlanModel> ActionPlans
        {
            get { return actionPlans; }
        }

        public virtual IList<AwardModel> Awards
        {
            get { return awards; }
        }

        public virtual CapacitySupplierModel CapacitySupplier
        {
            get { return capacitySupplier; }
        }

        /// <summary>
        /// Reads through the virtual ActionPlans property, so overridden plan lists are searched.
        /// Returns the first plan whose Action equals the argument, or null when the list is blank
        /// or nothing matches.
        /// </summary>
        public ActionPlanModel GetActionPlan(LocalAction action)
        {
            if (ActionPlans.IsBlank())
                return null;

            for (int i = 0; i < ActionPlans.Count; i++)
            {
                if (ActionPlans[i].Action == action)
                {
                    return ActionPlans[i];
                }
            }

            return null;
        }

        public virtual string IconName
        {
            get { return iconName; }
        }

        /// <summary>
        /// Each concrete item must report its own type. The base class sets no default.
        /// </summary>
        public abstract SGItemType ItemType { get; }
    }
}
