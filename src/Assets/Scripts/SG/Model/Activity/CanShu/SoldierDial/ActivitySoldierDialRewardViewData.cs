/*
 * Holds the soldier-dial reward pop's state: the panel height, which the presenter sets from the
 * row count, and the list of reward rows.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;
using FF.Event.Observable;
namespace Assets.Src.SG.M.MActivity.View.SoldierDial
{
    class ActivitySoldierDialRewardViewData : BasicPanelViewData
    {
        public ObsVal<float> Height { get; private set; }

        public ListViewData<ActivitySoldierDialItemViewData> ItemVDList { get; private set; }

        public ActivitySoldierDialRewardViewData() { }

        protected override void Init()
        {
            base.Init();
            Height = NewVal(0.0f);
            ItemVDList = NewData<ListViewData<ActivitySoldierDialItemViewData>>();
        }
    }
}
