/*
 * Holds the single list of award grid entries that the decompose preview panel shows.
 * EquipDecomposeInfoPresenter refreshes it.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;

namespace Assets.Src.SG.M.MEquip.View
{
    class EquipDecomposeInfoViewData : ViewData
    {
        protected override void Init()
        {
            AwardList = NewData<ListViewData<AwardGridViewData>>();
        }

        public ListViewData<AwardGridViewData> AwardList { get; private set; }
    }
}
