/*
 * Groups the data for the player detail screen into five child view data objects: the detail item,
 * office, prosperity, leadership and prestige sections, each created in Init.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MPlayer.View.Office;
using Assets.Src.SG.M.MPlayer.View.Prestige;
using Assets.Src.SG.M.MPlayer.View.Prosperity;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MPlayer.View
{
    using Core.Common;
    using Core.Framework;
    using LeaderShip;
    class PlayerDetailViewData : ViewData
    {
        public PlayerDetailViewData()
        {

        }

        protected override void Init()
        {
            // Each section is created with NewData, so the properties stay null until Init has
            // run.
            DetailInfoViewData = NewData<PlayerDetailItemViewData>();
            OfficeViewData = NewData<PlayerOfficeViewData>();
            ProsperityViewData = NewData<PlayerProsperityViewData>();
            LeaderShipViewData = NewData<PlayerLeaderShipViewData>();
            PrestigeViewData = NewData<PlayerPrestigeItemViewData>();
        }

        public PlayerDetailItemViewData DetailInfoViewData { get; private set; }

        public PlayerOfficeViewData OfficeViewData { get; private set; }

        public PlayerProsperityViewData ProsperityViewData { get; private set; }

        public PlayerLeaderShipViewData LeaderShipViewData { get; private set; }

        public PlayerPrestigeItemViewData PrestigeViewData { get; private set; }
    }
}
