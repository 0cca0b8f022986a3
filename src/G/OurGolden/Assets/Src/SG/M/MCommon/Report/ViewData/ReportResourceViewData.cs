/*
 * Builds the resource section of a report. It writes a total line, coloured by win or loss, and
 * one icon-and-amount entry for each resource type named in a localized list. Update finds, for
 * each listed type, the first resource award of that type, then passes the type and its formatted
 * amount to each list entry. Init must run first so that the list and the flags exist.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System;
using FF.Event.Observable;
using FF.Common;
using Assets.Src.SG;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon.Report.Domain.Res;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MCommon.Report
{
   internal class ReportResourceViewData : BasicPanelViewData
    {
       public ReportResourceViewData()
        {

        }

       protected override void Init()
        {
            base.Init();
            Title.Value = ("REPORT_RESOURCE_TITLE" ) .GetLan();
            TotalDesc = NewVal<string>(string.Empty);
            ResList = NewData<ListViewData<IconAndNumViewData>>();
            Show = NewVal<bool>(false);
        }

       public ObsVal<string> TotalDesc { get; private set; }
       public ListViewData<IconAndNumViewData> ResList { get; private set; }
       public ObsVal<bool> Show{ get; private set; }

       public void Update(string totalDesc, ReportRewardInfo rewardInfo, bool win)
       {
           // totalDesc is a format string. The formatted total is inserted in green on a win and
           // in red on a loss.
           TotalDesc.Value = totalDesc.Formatx(!win ? rewardInfo.TotalNum.Format_resource().ToString().FormatRed() : rewardInfo.TotalNum.Format_resource().ToString().FormatGreen());
           // The types shown come from a comma-separated localized string parsed into enum values.
           // A type listed twice makes Dictionary.Add throw on the duplicate key.
           IList<ResourcesType> resTypes = ("REPORT_RESOURCE_CHANGE_TYPE_LIST" ) .GetLan().ToEnums<ResourcesType>(',');
           IDictionary<ResourcesType, Award> awardMap = new Dictionary<ResourcesType, Award>();
           resTypes.Stream().ForEach(type =>
                               {
                                   // Only RESOURCES awards whose model type matches are searched.
                                   // A type with no match is caught by the IsNotNull check below.
                                   awardMap.Add(type, rewardInfo.AwardList.FilterIn(SGItemType.RESOURCES).Stream().Filter(award => ((ResourcesModel)award.Model).Type == type).GetFirst().Value);
                               });
           ResList.RefreshDataList<KeyValuePair<ResourcesType, Award>>(awardMap.Stream().ToList(), (IconAndNumViewData vd, KeyValuePair<ResourcesType, Award> award) => {
               string num = string.Empty;
               // A type with no award keeps an empty amount string, but its entry is still shown.
               if(award.Value.IsNotNull())
               {
                   // On a loss the amount gets a - prefix and red, so 1200 shows as - followed by
                   // 1200 formatted by Format_resource. On a win it is green with no prefix.
                   num = (!win ? "-".Append(award.Value.Num.Format_resource()).FormatRed() : award.Value.Num.Format_resource().FormatGreen());
               }
               vd.Update(award.Key, num);
           });
           // Show is set on every call, even when every amount is empty.
           Show.Value = true;
       }
    }
}
