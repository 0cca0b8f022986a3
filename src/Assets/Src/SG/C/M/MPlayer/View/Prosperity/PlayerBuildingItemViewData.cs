/*
 * Holds the bindable data for one building entry: item ID, icon, name, cooldown text with its
 * progress bar, and three display flags.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ProgressBar;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MPlayer.View
{
    class PlayerBuildingItemViewData : ViewData
    {
        public PlayerBuildingItemViewData()
        {
        }

        protected override void Init()
        {
            // ItemID starts at 0 until a caller sets the building's item.
            ItemID = NewVal<int>(0);
            IconName = NewVal<string>(string.Empty);

            Name = NewVal<string>(string.Empty);
            CD = NewVal<string>(string.Empty);
            // The cooldown bar is a nested view data object made with NewData.
            CDBar = NewData<ProgressBarViewData>();
			// Builded, NotBuild and ShowFreeCD all start false and are set separately.
			Builded = NewVal<bool>(false);
			NotBuild = NewVal<bool>(false);
			ShowFreeCD = NewVal<bool>(false);
        }

        public ObsVal<int> ItemID { get; private set; }

        public ObsVal<string> IconName { get; private set; }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<string> CD { get; private set; }

        public ProgressBarViewData CDBar { get; private set; }

        public ObsVal<bool> Builded { get; private set; }

        public ObsVal<bool> NotBuild { get; private set; }

        public ObsVal<bool> ShowFreeCD { get; private set; }
    }
}
