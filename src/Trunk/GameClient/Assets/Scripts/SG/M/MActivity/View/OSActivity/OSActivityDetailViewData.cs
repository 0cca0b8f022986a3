/*
 * Holds the observable state of the reward selection popup: a localized title and confirm label
 * set at Init, progress text, the selectable award list, and a confirm flag that stays false until
 * the presenter enables it.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MActivity.View.OSActivity
{
    class OSActivityDetailViewData : Core.Framework.ViewData
    {
        protected override void Init()
        {
            Title = NewVal("OSACTIVITY_CHECK_TITLE".GetLan());
            RewardDesc = NewVal(string.Empty);
            ConfirmBtnText = NewVal("COMMON_CONFIRM_BTN_TEXT".GetLan());
            AwardList = NewData<ListViewData<OSActivityDetailAwardVD>>();
            CanClickConfirm = NewVal(false);
        }

        public ObsVal<string> Title { get; private set; }
        public ObsVal<string> RewardDesc { get; private set; }
        public ObsVal<string> ConfirmBtnText { get; private set; }
        public ListViewData<OSActivityDetailAwardVD> AwardList { get; private set; }
        public ObsVal<bool> CanClickConfirm { get; private set; }
    }
}
