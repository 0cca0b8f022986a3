/*
 * Holds the observable values for the legion arrange popup: an info string and three boolean
 * flags. Init creates them, starting Info as an empty string and each flag as true.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MLegion.Domain;

namespace Assets.Src.SG.M.MLegion.View
{
    class LegionArrangeViewData : ViewData
    {

        public LegionArrangeViewData() { }

        protected override void Init()
        {
            this.Info = this.NewVal<string>(string.Empty);
            this.CanTransfer1 = this.NewVal<bool>(true);
            this.CanTransfer2 = this.NewVal<bool>(true);
            this.CanTransfer3 = this.NewVal<bool>(true);

        }

        public ObsVal<string> Info { get; private set; }

        /// <summary>
        /// The three flags are separate observables, so each one can change on its own.
        /// </summary>
        public ObsVal<bool> CanTransfer1 { get; private set; }

        public ObsVal<bool> CanTransfer2 { get; private set; }

        public ObsVal<bool> CanTransfer3 { get; private set; }
       

    }
}
