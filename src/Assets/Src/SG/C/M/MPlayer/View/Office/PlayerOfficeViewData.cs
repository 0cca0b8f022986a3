/*
 * Holds the bindable name, description and prestige flag for one office grid item.
 */
using Assets.Src.SG.M.MCommon.Grid;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MPlayer.View.Office
{

    class PlayerOfficeViewData : ItemGridViewData
    {
        public PlayerOfficeViewData()
        {

        }

        protected override void Init()
        {
            base.Init();
            Name = NewVal<string>(string.Empty);
            Desc = NewVal<string>(string.Empty);
            // Starts true, so until Update runs the item reads as able to gain prestige.
            CanGainPrestige = NewVal<bool>(true);
        }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<string> Desc { get; private set; }

        public ObsVal<bool> CanGainPrestige { get; private set; }

        /// <summary>
        /// Sets all three observables at once, so each bound view sees the new values.
        /// </summary>
        public void Update(string name, string desc, bool canGainPrestige)
        {
            this.Name.Value = name;
            this.Desc.Value = desc;
            this.CanGainPrestige.Value = canGainPrestige;
        }
    }
}
