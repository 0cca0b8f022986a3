/*
 * Item description extending ItemCore with an icon name, a list of action plans, awards and a
 * capacity supplier, where GetActionPlan returns the plan for a given LocalAction.
 */
using System.Collections.Generic;

namespace Assets.Src.Core.Framework.Domain
{
    public interface ItemModel : ItemCore
    {

        string IconName
        {
            get;
        }

        IList<ActionPlanModel> ActionPlans
        {
            get;
        }


        /// <summary>
        /// 获得行为方案
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        ActionPlanModel GetActionPlan(LocalAction action);

        IList<AwardModel> Awards
        {
            get;
        }

        CapacitySupplierModel CapacitySupplier
        {
            get;
        }
    }
}
