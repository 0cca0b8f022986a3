/*
 * Holds the bindable data for the player detail item: text fields for name, level, union,
 * soldiers, energy, power, honour, title, ID and position, two nested progress bars for experience
 * and energy, a VIP level list and flags for gender and the change-name button.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ProgressBar;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MPlayer.View
{
    class PlayerDetailItemViewData : ItemGridViewData
    {
        public PlayerDetailItemViewData()
        {

        }

        protected override void Init()
        {
            // Base grid fields are set up first; the fields below start empty or with fixed
            // defaults until a caller fills them.
            base.Init();
            PlayerName = NewVal<string>(string.Empty);
            PlayerLevelInfo = NewVal<string>(string.Empty);

            // The two bars are nested view data objects made with NewData, not plain values.
            ExpBar = NewData<ProgressBarViewData>();
            EnergyBar = NewData<ProgressBarViewData>();

            LevelStr = NewVal<string>(string.Empty);
            UnionStr = NewVal<string>(string.Empty);
            SoldierStr = NewVal<string>(string.Empty);
            EnergyStr = NewVal<string>(string.Empty);
            PowerStr = NewVal<string>(string.Empty);
            HonourStr = NewVal<string>(string.Empty);
            TitleStr = NewVal<string>(string.Empty);
            IDStr = NewVal<string>(string.Empty);
            // Starts true, so the item reads as male until set otherwise.
            IsMale = NewVal<bool>(true);
            // VIPLevel is an observable list of strings, so a bound view can follow items being
            // added or removed.
            VIPLevel = NewList<string>();

            Pos = NewVal<string>(string.Empty);
            // Starts false, so the change-name button stays hidden until a caller turns it on.
            ShowChangeNameBtn = NewVal<bool>(false);
        }

        public ObsVal<string> PlayerName { get; private set; }

        public ObsVal<string> PlayerLevelInfo { get; private set; }

        public ProgressBarViewData ExpBar { get; private set; }

        public ProgressBarViewData EnergyBar { get; private set; }

        public ObsVal<string> UnionStr { get; private set; }

        public ObsVal<string> SoldierStr { get; private set; }

        public ObsVal<string> EnergyStr { get; private set; }

        public ObsVal<string> LevelStr { get; private set; }

        public ObsVal<string> HonourStr { get; private set; }

        public ObsVal<string> PowerStr { get; private set; }

        public ObsVal<string> TitleStr { get; private set; }

        public ObsVal<string> IDStr { get; private set; }

        public ObsList<string> VIPLevel { get; private set; }

        public ObsVal<bool> IsMale { get; private set; }

        public ObsVal<string> Pos { get; private set; }

        public ObsVal<bool> ShowChangeNameBtn { get; private set; }
    }
}
