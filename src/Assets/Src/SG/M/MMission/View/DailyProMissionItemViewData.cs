/*
 * View data for one row of the daily progress details popup. It holds an award description from
 * the daily mission model and an award grid list filled from awards the presenter computes.
 */
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MMission.Domain;
using FF.Event.Observable;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MMission.View
{
    class DailyProMissionItemViewData : ViewData
    {
        protected override void Init()
        {
            AwardDesc = NewVal(string.Empty);
            AwardListVD = NewData<AwardGridListViewData>();
        }

        public ObsVal<string> AwardDesc { get; private set; }
        public AwardGridListViewData AwardListVD { get; private set; }

        public void UpdateProMission(MissionModel model, IList<Award> awardList)
        {
            // The model must be a DailyMissionModel or this cast throws; the award list is passed
            // to the grid exactly as given.
            AwardDesc.Value = ((DailyMissionModel)(object)model).AwardDesc;
            AwardListVD.Update(awardList);
        }
    }
}
