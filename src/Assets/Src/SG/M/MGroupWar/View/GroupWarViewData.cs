/*
 * Root observable state of the group war screen, injected into both GroupWarPresenter, which
 * writes it, and GroupWarView, which binds it to the panel prefab. Init creates every child: the
 * header texts, the next-member grids, the battle block that drives the round animation, the
 * record list, the end flag and the result panel. The presenter only writes values into these
 * objects and never replaces them, so bindings made at load stay valid.
 */
using FF.Event.Observable;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Grid;
namespace Assets.Src.SG.M.MGroupWar.View
{
    class GroupWarViewData : ViewData
    {
        public ObsVal<string> AttackText { get; private set; }
        public ObsVal<string> DefendText { get; private set; }
        public ObsVal<string> RoundText { get; private set; }
        public ListViewData<ItemGridViewData> NextAttMembers { get; private set; }
        public ListViewData<ItemGridViewData> NextDefMembers { get; private set; }
        public GroupWarBattleViewData battle { get; private set; }
        public ListViewData<GroupWarRecordItemViewData> Records { get; private set; }
        public ObsVal<bool> End { get; private set; }
        public GroupWarResultViewData Result { get; private set; }

        protected override void Init()
        {
            AttackText = NewVal(string.Empty);
            DefendText = NewVal(string.Empty);
            RoundText = NewVal(string.Empty);
            NextAttMembers = NewData<ListViewData<ItemGridViewData>>();
            NextDefMembers = NewData<ListViewData<ItemGridViewData>>();
            Records = NewData<ListViewData<GroupWarRecordItemViewData>>();
            battle = NewData<GroupWarBattleViewData>();
            End = NewVal(false);
            Result = NewData<GroupWarResultViewData>();
        }
    }
}
