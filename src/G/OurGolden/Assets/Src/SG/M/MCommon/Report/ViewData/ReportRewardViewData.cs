/*
 * Holds the reward section of a report: a localized title, a grid list of awards and a Show flag.
 * Update passes the awards to the grid view data and then shows the section.
 */
using System.Collections;
using System.Collections.Generic;
using FF.Event.Observable;
using FF.Common;
using Assets.Src.SG;
using Assets.Src.SG.System;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;

namespace Assets.Src.SG.M.MCommon.Report
{
   internal class ReportRewardViewData : BasicPanelViewData
    {
       public ReportRewardViewData()
        {

        }

       protected override void Init()
        {
            base.Init();
            Title.Value = ("REPORT_REWARD_TITLE" ) .GetLan();
            AwardList = NewData<AwardGridListViewData>();
            Show = NewVal<bool>(false);
        }

       public AwardGridListViewData AwardList { get; private set; }
       public ObsVal<bool> Show{ get; private set; }

       public void Update(IList<Award> awardList)
       {
           AwardList.Update(awardList);
           // The section is shown even when the award list is empty.
           Show.Value = true;
       }
    }
}
