/*
 * Holds the observable state the novice pack panel binds to: three localized texts read once in
 * Init, and an award list that starts empty and is filled by the presenter.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MNovicePacks.View
{
    class NovicePacksViewData : ViewData
    {
        protected override void Init()
        {
            Title = NewVal<string>("NOVICEPACKS_TITLE".GetLan());

            Desc = NewVal<string>("NOVICEPACKS_DESC".GetLan());

            RewardBtnText = NewVal<string>("NOVICEPACKS_AWARD_PACKS".GetLan());

            AwardList = NewData<ListViewData<AwardGridViewData>>();

        }

        /// <summary>
        /// Each property is assigned only in Init, so it is null before Init runs.
        /// </summary>
        public ObsVal<string> Title { get; private set; }
        public ObsVal<string> Desc { get; private set; }
        public ObsVal<string> RewardBtnText { get; private set; }
        public ListViewData<AwardGridViewData> AwardList { get; private set; }

    }
}
