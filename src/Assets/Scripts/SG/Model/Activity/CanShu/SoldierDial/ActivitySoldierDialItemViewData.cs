/*
 * Holds one soldier-dial reward row: a float per dial column and one award cell.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MActivity.View;
using Assets.Src.SG.M.MActivity.Domain.SoldierDial;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;
using Assets.Src.SG.M.MDailyLogin.View;

namespace Assets.Src.SG.M.MActivity.View.SoldierDial
{
    class ActivitySoldierDialItemViewData : ViewData
    {
        public ObsList<ObsVal<float>> GridList { get; private set; }

        public AwardGridViewData AwardVD { get; private set; }

        public ActivitySoldierDialItemViewData() { }

        protected override void Init()
        {
            GridList = NewList<ObsVal<float>>();
            // The column count is read from the ACTIVITY_SOLDIER_DIAL_COLUMN_NUM config entry, and
            // each column starts at 0. The reward presenter indexes the dial item's grid list by
            // this count, so that list must be at least as long.
            for (int i = 0; i < (int)Local.Ins["ACTIVITY_SOLDIER_DIAL_COLUMN_NUM"]; ++i)
            {
                this.GridList.Add(NewVal(0.0f));
            }
            AwardVD = NewData<AwardGridViewData>();
        }
    }
}
