/*
 * Holds the first-charge activity's view data: a localized double-gold text fixed at Init, a
 * button label that starts empty, and an award grid list.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MActivity.View.FirstCharge
{
    internal class ActivityFirstChargeViewData : ActivityBasicViewData
    {
        #region Properties
        public ObsVal<string> DoubleGoldText { get; private set; }

        public ObsVal<string> FirstChargeBtnText { get; private set; }

        public AwardGridListViewData AwardList { get; private set; }
        #endregion

        #region Methods
        protected override void Init()
        {
            base.Init();
            DoubleGoldText = NewVal("ACTIVITY_FIRST_CHARGE_DOUBLE_GOLD_TEXT".GetLan());
            // Starts as an empty string until it is set from outside.
            FirstChargeBtnText = NewVal<string>(string.Empty);
            AwardList = NewData<AwardGridListViewData>();
        }
        #endregion
    }
}
