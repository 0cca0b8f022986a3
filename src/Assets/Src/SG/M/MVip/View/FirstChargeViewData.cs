/*
 * Observable view state for a first-charge panel. It holds a list of award grid entries and three
 * button-visibility flags.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;
using UnityEngine;

namespace Assets.Src.SG.M.MVip.View
{
    class FirstChargeViewData : ViewData
    {
        public FirstChargeViewData()
        {
        }

        /// <summary>
        /// Creates the child data through NewData and NewVal. At start only the charge button is
        /// shown, and the gain and gained buttons are hidden.
        /// </summary>
        protected override void Init()
        {
            this.Awards = this.NewData<ListViewData<ItemGridViewData>>();
            this.ShowChargeBtn = this.NewVal(true);
            this.ShowGainBtn = this.NewVal(false);
            this.ShowGainedBtn = this.NewVal(false);
        }

        public ListViewData<ItemGridViewData> Awards { get; private set; }
        public ObsVal<bool> ShowChargeBtn { get; private set; }
        public ObsVal<bool> ShowGainBtn { get; private set; }
        public ObsVal<bool> ShowGainedBtn { get; private set; }
    }
}
