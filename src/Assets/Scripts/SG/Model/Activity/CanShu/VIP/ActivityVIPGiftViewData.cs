/*
 * Holds the VIP gift activity's state: the inherited base fields plus a list of gift entries.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;
namespace Assets.Src.SG.M.MActivity.View.VIP
{
    class ActivityVIPGiftViewData : ActivityBasicViewData
    {
        public ListViewData<ActivityVIPGiftItemViewData> VIPGiftList { get; private set; }

        public ActivityVIPGiftViewData() { }

        protected override void Init()
        {
            base.Init();
            VIPGiftList = NewData<ListViewData<ActivityVIPGiftItemViewData>>();
        }
    }
}
