/*
 * Describes how a robbery battle changed a city's occupation. Update shows the section only when
 * the report carries occupation data. It then sets the city image and name and a localized
 * sentence naming both players and their legions, with the occupation gained and lost.
 */
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon.Report.Domain.Battle;
using FF.Event.Observable;


namespace Assets.Src.SG.M.MCommon.Report.ViewData
{
    class ReportCityOccupyViewData : BasicPanelViewData
    {
        #region Properties

        public ObsVal<string> IconName
        {
            get;
            private set;
        }
        public ObsVal<string> Name
        {
            get;
            private set;
        }
        public ObsVal<string> Desc
        {
            get;
            private set;
        }
        public ObsVal<bool> Show
        {
            get;
            private set;
        }

        #endregion

        #region Init

        protected override void Init()
        {
            base.Init();

            Title.Value = "REPORT_CITY_OCCUPY_TITLE".GetLan();
            IconName = NewVal<string>(string.Empty);
            Name = NewVal<string>(string.Empty);
            Desc = NewVal<string>(string.Empty);
            Show = NewVal<bool>(false);
        }

        #endregion

        #region Update

        public void Update(RobBattleReport report)
        {
            // When there is no occupation data, the section is hidden and the previous icon, name
            // and description are left unchanged.
            Show.Value = report.CityOccupy.IsNotNull();

            if (report.CityOccupy.IsNotNull())
            {
                IconName.Value = report.CityOccupy.Model.ImageName;
                Name.Value = report.CityOccupy.Model.Name;
                // The sentence has four placeholders. The first is the attacker's name with the
                // bracketed legion, in green. The second is the change as a gain, followed by the
                // attacker's resulting share in brackets, in green. The third is the defender's
                // name, with a bracketed legion only when its name is not blank, in green. The
                // fourth is the same change as a loss, followed by the defender's share in
                // brackets, in red. Both sides are formatted from the single OccupyChanged value.
                Desc.Value = ("REPORT_CITY_OCCUPY_DESC".GetLan()).Formatx(report.AttackTroop.Player.Name.Append(report.CityOccupy.AttackLegion.LegionName.IncludeInBracket()).FormatGreen(),
                                                      report.CityOccupy.OccupyChanged.ToString().FormatPercent().FormatAddValue().Append(report.CityOccupy.AttackOccupy.ToString().FormatPercent().IncludeInBracket()).FormatGreen(), 
                                                      report.DefendTroop.Player.Name.Append(report.CityOccupy.DefendLegion.LegionName.IsNotBlank() ? report.CityOccupy.DefendLegion.LegionName.IncludeInBracket() : string.Empty).FormatGreen(),
                                                      report.CityOccupy.OccupyChanged.ToString().FormatPercent().FormatNegativeValue().Append(report.CityOccupy.DefendOccupy.ToString().FormatPercent().IncludeInBracket()).FormatRed());
            }
        }

        #endregion
    }
}
