/*
 * Observable texts and the win flag for the final result panel. All texts start empty and
 * AttackerWin starts false; GroupWarPresenter.UpdateWarResult sets them only once the service has
 * a war result.
 */
using FF.Event.Observable;
using Assets.Src.Core.Framework;
namespace Assets.Src.SG.M.MGroupWar.View
{
    class GroupWarResultViewData : ViewData
    {
        public ObsVal<string> DefenderName { get; set; }
        public ObsVal<string> AttackerNum { get; set; }
        public ObsVal<string> AttackerLostNum { get; set; }
        public ObsVal<string> DefenderNum { get; set; }
        public ObsVal<string> DefenderLostNum { get; set; }
        public ObsVal<bool> AttackerWin { get; set; }

        protected override void Init()
        {
            DefenderName = NewVal(string.Empty);
            AttackerNum = NewVal(string.Empty);
            AttackerLostNum = NewVal(string.Empty);
            DefenderNum = NewVal(string.Empty);
            DefenderLostNum = NewVal(string.Empty);
            AttackerWin = NewVal(false);
        }
    }
}
