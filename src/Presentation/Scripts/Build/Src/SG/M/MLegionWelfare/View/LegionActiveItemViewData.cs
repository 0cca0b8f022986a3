/*
 * One activity row: icon grid data plus name, description and progress text, all starting empty;
 * DailyActiveViewData.ActiveItemList holds these rows.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MLegionWelfare.View
{
    class LegionActiveItemViewData : ViewData
    {
        public ItemGridViewData Icon { get; private set; }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<string> Desc { get; private set; }

        public ObsVal<string> Progress { get; private set; }

        protected override void Init()
        {
            Icon = NewData<ItemGridViewData>();
            Name = NewVal("");
            Desc = NewVal("");
            Progress = NewVal("");
        }
    }
}
