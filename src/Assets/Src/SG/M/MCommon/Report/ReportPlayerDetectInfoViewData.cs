/*
 * Holds the detection details for a player's city in a report: a description, a boom text showing
 * current over maximum, a 0-to-1 fill value and the city position. Update fills them from a
 * TextPlace and shows the section.
 */
using Assets.Src.SG.M.MCommon.Report.Domain;
using Assets.Src.SG.System;
using FF.Common;
using FF.Event.Observable;


namespace Assets.Src.SG.M.MCommon.Report
{
    class ReportPlayerDetectInfoViewData : BasicPanelViewData
    {
        #region properties

        public ObsVal<string> Desc
        {
            get;
            private set;
        }

        public ObsVal<string> BoomStr
        {
            get;
            private set;
        }

        public ObsVal<float> Boom
        {
            get;
            private set;
        }

        public ObsVal<bool> Show
        {
            get;
            private set;
        }

        public ObsVal<Pos> Position
        {
            get;
            private set;
        }

        #endregion

        #region init

        protected override void Init()
        {
            base.Init();

            Title.Value = "REPORT_DETECT_TITLE".GetLan();
            Desc = NewVal<string>(string.Empty);
            BoomStr = NewVal<string>(string.Empty);
            // The fill value starts at 0 so a bound bar shows empty before Update runs.
            Boom = NewVal<float>(0);
            Show = NewVal<bool>(false);
            Position = NewVal<Pos>(Pos.P0);
        }

        #endregion

        #region Update

        public void Update(string desc, TextPlace place)
        {
            Position.Value = place.Position;
            Desc.Value = desc;
            // The current value is shown in green, then a slash, then the maximum. For example,
            // 300 and 1000 give "300/1000".
            BoomStr.Value = place.CityBoom.ToString().FormatGreen().AppendSlash().Append(place.CityMaxBoom);
            // Dividing in float gives the fill fraction; for example, 300 of 1000 gives 0.3. With
            // a maximum of zero, float division yields infinity or NaN instead of throwing.
            Boom.Value = (float)place.CityBoom / place.CityMaxBoom;
            Show.Value = true;
        }

        #endregion
    }
}
