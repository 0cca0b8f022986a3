/*
 * Holds the building list data: a list of building items plus the auto-build settings and the
 * time, gold and status texts shown beside it.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MPlayer.View
{
    class PlayerBuildingInfoViewData : ViewData
    {
        public PlayerBuildingInfoViewData()
        {
        }

        protected override void Init()
        {
            // The list holds PlayerBuildingItemViewData entries.
            BuildingList = NewData<ListViewData<PlayerBuildingItemViewData>>();

            // The auto-build container starts open while auto-build itself starts off.
            OpenAutoBuildContainer = NewVal<bool>(true);
            AutoBuild = NewVal<bool>(false);

            TimeInfo = NewVal<string>(string.Empty);
            GoldInfo = NewVal<string>(string.Empty);

            AutoBuildStatus = NewVal<string>(string.Empty);
        }

        public ListViewData<PlayerBuildingItemViewData> BuildingList { get; private set; }

        public ObsVal<bool> OpenAutoBuildContainer { get; private set; }

        public ObsVal<string> TimeInfo { get; private set; }

        public ObsVal<bool> AutoBuild { get; private set; }

        public ObsVal<string> GoldInfo { get; private set; }

        public ObsVal<string> AutoBuildStatus { get; private set; }
    }
}
