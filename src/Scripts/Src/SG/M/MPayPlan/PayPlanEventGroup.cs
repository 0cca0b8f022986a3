/*
 * Declares the two pay plan events, both created in the constructor through InitEvent;
 * PayPlanService raises them with itself as the argument.
 */
using Assets.Src.Core.Framework;
using FF.Event;

namespace Assets.Src.SG.M.MPayPlan
{
    class PayPlanEventGroup : EventGroup
    {
        public readonly Event<PayPlanService> onPayPlanChanged;
        public readonly Event<PayPlanService> onReceivePaidBackSucc;

        public PayPlanEventGroup()
        {
            InitEvent(out onPayPlanChanged);
            InitEvent(out onReceivePaidBackSucc);
        }
    }
}
