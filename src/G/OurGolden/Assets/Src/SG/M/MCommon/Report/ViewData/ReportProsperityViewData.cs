/*
 * Builds the prosperity section of a rob-battle report from the attack and defend places. It first
 * decides whether either side's BOOM resource changed. If one did, it fills one row per place, and
 * each row's text, position and city-or-icon choice come from that place and the report. Init must
 * run before Update, because it creates the list and the Show flag that Update writes.
 */
using System.IO;
using System;
using FF.Event.Observable;
using FF.Common;
using FF.Common.Stream;
using Assets.Src.SG;
using Assets.Src.SG.System;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.M.MCommon.Report.Domain;
using Assets.Src.SG.M.MCommon.Report.Domain.Battle;
using Assets.Src.SG.M.MCommon.ScrollView;

namespace Assets.Src.SG.M.MCommon.Report
{
   internal class ReportProsperityViewData : BasicPanelViewData
    {
       public ReportProsperityViewData()
        {

        }

       protected override void Init()
        {
            base.Init();
            Title.Value = ("REPORT_PROSPERITY_TITLE" ) .GetLan();
            ProsperityList = NewData<ListViewData<ReportProsperityItemViewData>>();
            Show = NewVal<bool>(false);
        }

       public ListViewData<ReportProsperityItemViewData> ProsperityList { get; private set; }
       public ObsVal<bool> Show{ get; private set; }

       public void Update(RobBattleReport report, Int64 relatePlayerID)
       {
           var allPlace = Stream<TextPlace>.Of(new TextPlace[]{report.AttackPlace, report.DefendPlace});
           // Show becomes true when either place's player has a BOOM change above zero. When it is
           // false, the list is not refreshed and keeps its earlier rows.
           Show.Value = allPlace.MatchAny(i => report.GetAlterResNum(i.PlayerID, ResourcesType.BOOM) > 0);
           if (Show.Value)
               ProsperityList.RefreshDataList<TextPlace>(allPlace.ToList(), (ReportProsperityItemViewData vd, TextPlace place) =>
               {
                   // A row gets attacker styling when its player ID equals the attacker's, so if
                   // both places carry the same ID, both rows are styled as attacker.
                   if (place.PlayerID == report.AttackPlace.PlayerID)
                   {
                       vd.Name.Value = ("REPORT_ATTACK_TROOP_TITLE_DESC" ) .GetLan().Formatx( place.Name.FormatGreen());
                       // Two lines are built. The first is the current boom in green, joined to
                       // the max boom by AppendSlash. The second is the change prefixed with + in
                       // green. For example, boom 800, max 1000 and change 50 give 800, the slash
                       // join, 1000, then +50 below.
                       vd.BoomStr.Value = place.CityBoom.ToString().FormatGreen().AppendSlash().Append(place.CityMaxBoom).AppendLine().Append(report.GetAlterResNum(place.PlayerID, ResourcesType.BOOM).ToString().AppendAhead("+").FormatGreen());
                   }
                   else
                   {
                       vd.Name.Value = ("REPORT_DEFEND_TROOP_TITLE_DESC" ) .GetLan().Formatx(place.Name.FormatGreen());
                       // The defender row uses the same layout, but the current boom and the
                       // change are red and the change takes a - prefix.
                       vd.BoomStr.Value = place.CityBoom.ToString().FormatRed().AppendSlash().Append(place.CityMaxBoom).AppendLine().Append(report.GetAlterResNum(place.PlayerID, ResourcesType.BOOM).ToString().AppendAhead("-").FormatRed());
                   }
                   vd.Position.Value = place.Position;
                   // Only city places show the boom bar. Mine and capital places show an icon
                   // instead.
                   vd.ShowBoom.Value = place.IsCity();
                   if (place.IsCity())
                   {
                       // Float division keeps the fraction: 800 of 1000 gives 0.8, where integer
                       // division would give 0. A CityMaxBoom of zero yields infinity or NaN.
                       vd.Boom.Value = (float)place.CityBoom/(float)place.CityMaxBoom;
                   }
                   else if(place.IsMine())
                   {
                       // Model is cast to the type that matches the place kind. A place that is
                       // not a city, mine or capital has neither Boom nor IconName written by this
                       // callback.
                       vd.IconName.Value = ((MineModel)place.Model).ImageName;
                   }
                   else if(place.IsCapital())
                   {
                       vd.IconName.Value = ((CapitalModel)place.Model).ImageName;
                   }
               });
       }
    }
}
