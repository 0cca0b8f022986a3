/*
 * Observable state that TimeAwardPresenter writes and TimeAwardPanel reads through bindings.
 */
using FF.Event.Observable;
using FF.IOC.Injection;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;

namespace Assets.Src.SG.M.MTimeAward.View {
    internal class TimeAwardViewData : ViewData {
        public ObsVal<bool> IsOnlineAward { get; private set; }

        public ObsVal<string> Title { get; private set; }

        public ObsVal<string> PowerAwardInfo { get; private set; }

        public ObsVal<string> OnlineAwardInfo { get; private set; }

        public ObsVal<bool> CanGain { get; private set; }

        public ListViewData<AwardGridViewData> AwardList { get; private set; }

        /// <summary>
        /// With these defaults, and before UpdateInfo runs, the panel shows the online layout,
        /// empty text and the sure button instead of the gain button.
        /// </summary>
        protected override void Init() {
            IsOnlineAward = this.NewVal(true);

            Title = this.NewVal(string.Empty);
            PowerAwardInfo = this.NewVal(string.Empty);
            OnlineAwardInfo = this.NewVal(string.Empty);
            CanGain = this.NewVal(false);

            AwardList = this.NewData<ListViewData<AwardGridViewData>>();
        }
    }
}
