/*
 * Extends the gift bag view data for the grow-gift invest plan. It adds cost, icon-and-count, VIP
 * text, localized charge and buy labels, and a buy flag. Update sets CanBuy before handing the bag
 * to the base class's throttled list refresh.
 */
using Assets.Src.SG.M.MActivity.Domain.Gift;
using Assets.Src.SG.M.MCommon.Grid;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MActivity.View.Gift
{
    internal class ActivityInvestViewData : ActivityGiftBagViewData
    {
        #region Properties

        public ObsVal<string> CostNum { get; private set; }

        public IconAndNumViewData IconAndNum { get; private set; }

        public ObsVal<string> VipDesc { get; private set; }

        public ObsVal<string> ChargeBtnText { get; private set; }

        public ObsVal<string> BuyBtnText { get; private set; }

        public ObsVal<bool> CanBuy { get; private set; }
        #endregion

        #region Methods
        protected override void Init()
        {
            base.Init();
            CostNum = NewVal(string.Empty);
            VipDesc = NewVal(string.Empty);
            ChargeBtnText = NewVal("ACTIVITY_INVEST_PLAN_CHARGE_BTN_TEXT".GetLan());
            BuyBtnText = NewVal("ACTIVITY_INVEST_PLAN_BUY_BTN_TEXT".GetLan());
            CanBuy = NewVal(false);
            IconAndNum = NewData<IconAndNumViewData>();
        }

        public override void Update(GiftBag bag)
        {
            // Set on every call, even when the base throttle then skips the list refresh, so the
            // flag follows the bought state at once.
            CanBuy.Value = !bag.Buyed;
            base.Update(bag);
        }
        #endregion
    }
}
