/*
 * Holds observable view state for a limited-purchase activity screen. The screen data adds a list
 * of goods entries to the shared activity base, and each entry adds a numeric id and an award grid
 * to a specials item entry.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MActivity.View.LimitBuy
{
    class ActivityLimitBuyViewData : ActivityBasicViewData
    {
        protected override void Init()
        {
            base.Init();
            GoodsList = NewData<ListViewData<ActivityLimitBuyGoodsViewData>>();
        }

        public ListViewData<ActivityLimitBuyGoodsViewData> GoodsList { get; private set; }
    }

    class ActivityLimitBuyGoodsViewData : OSActivity.OSSpecialsItemVD
    {
        protected override void Init()
        {
            base.Init();
            // The initial value 0L makes the observable typed long, which matches the long ID
            // property.
            ID = NewVal(0L);
            AwardVD = NewData<AwardGridViewData>();
        }

        public ObsVal<long> ID { get; private set; }
        public AwardGridViewData AwardVD { get; private set; }
    }
}
