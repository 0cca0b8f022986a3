/*
 * Holds the award grid data shown after a draw; Init creates the grid as child data.
 */
using Assets.Src.Core.Framework;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Grid;

namespace Assets.Src.SG.M.MDrawEquip.View {
    class DrawEquipAwardViewData : ViewData {

        public AwardGridViewData AwardGrid
        {
            get;
            private set;
        }

        protected override void Init()
        {
            this.AwardGrid = this.NewData<AwardGridViewData>();
        }
    }
}
