using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MPayPlan.Domain {
    /// <summary>
    /// 充值的充值单
    /// </summary>
    public class PayPlanOrder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PayPlanOrder"/> class.
        /// </summary>
        private PayPlanOrder()
        {
        }

        public static PayPlanOrder ForDTO(PayPlanOrderDTO dto)
        {
            var m = new PayPlanOrder();
            m.BillID = dto.billID;
            m.PlanID = dto.planID;
            m.Amount = dto.amount;
            m.Number = dto.number;
            m.ProductID = dto.productID;
            return m;
        }

        /// <summary>
        /// Gets the bill ID.
        /// </summary>
        public long BillID { get; private set; }

        /// <summary>
        /// Gets the plan ID.
        /// </summary>
        public int PlanID { get; private set; }

        /// <summary>
        /// Gets the amount.
        /// </summary>
        public float Amount { get; private set; }

        /// <summary>
        /// Gets the number.
        /// </summary>
        public int Number { get; private set; }

        /// <summary>
        /// Gets the product ID.
        /// </summary>
        public string ProductID { get; private set; }
    }
}
