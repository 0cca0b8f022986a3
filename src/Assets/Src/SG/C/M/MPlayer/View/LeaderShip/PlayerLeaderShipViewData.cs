/*
 * Holds the observable text fields a view binds to for one leadership grid item.
 */
using Assets.Src.SG.M.MCommon.Grid;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MPlayer.View.LeaderShip
{
    class PlayerLeaderShipViewData : ItemGridViewData
    {
        public PlayerLeaderShipViewData()
        {

        }

        protected override void Init()
        {
            // Base grid fields are set up first, then four observable strings that start empty
            // until a caller fills them.
            base.Init();
            NameAndLevel = NewVal<string>(string.Empty);
            SoilderNum = NewVal<string>(string.Empty);
            UpgradeRate = NewVal<string>(string.Empty);
            DetailDesc = NewVal<string>(string.Empty);
        }

        public ObsVal<string> NameAndLevel { get; private set; }

        public ObsVal<string> SoilderNum { get; private set; }

        public ObsVal<string> UpgradeRate { get; private set; }

        public ObsVal<string> DetailDesc { get; private set; }
    }
}
