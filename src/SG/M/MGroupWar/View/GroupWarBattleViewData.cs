/*
 * View data for the group war battle display: a list of per-round view data, a flag for the start
 * animation, and a signal that triggers the animation.
 */
using Assets.Src.SG.M.MCommon.ScrollView;

namespace Assets.Src.SG.M.MGroupWar.View
{
    class GroupWarBattleViewData : Core.Framework.ViewData
    {
        protected override void Init()
        {
            Rounds = this.NewData<ListViewData<GroupWarRoundViewData>>();
            ShowStartAnime = this.NewVal<bool>(false);
            ShowAnime = this.NewSignal<bool>();
        }

        public ListViewData<GroupWarRoundViewData> Rounds { get; private set; }
        public FF.Event.Observable.ObsVal<bool> ShowStartAnime { get; private set; }
        public FF.Event.Observable.ObsSignal<bool> ShowAnime { get; private set; }

    }
}
