/*
 * Holds the detection details for a mine or capital place in a report: a description, green level
 * text, image name and the place's position. Update fills them from a TextPlace and reveals the
 * section. The position is what the detection view reads from the clicked mine image or city
 * element.
 */
using Assets.Src.SG.M.MCommon.Report.Domain;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.System;
using FF.Common;
using FF.Event.Observable;
using UnityEngine;


namespace Assets.Src.SG.M.MCommon.Report
{
    class ReportMineDetectInfoViewData : BasicPanelViewData
    {
        #region properties

        public ObsVal<string> Desc
        {
            get;
            private set;
        }

        public ObsVal<string> LevelStr
        {
            get;
            private set;
        }

        public ObsVal<string> IconName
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
            LevelStr = NewVal<string>(string.Empty);
            IconName = NewVal<string>(string.Empty);
            Show = NewVal<bool>(false);
            // Stays Pos.P0 until Update supplies the real position.
            Position = NewVal<Pos>(Pos.P0);
        }

        #endregion

        #region Update

        public void Update( string desc, TextPlace place )
        {
            // The position is set before Show, so it is already current when the section appears.
            Position.Value = place.Position;
            Desc.Value = desc;
            LevelStr.Value = place.Level.FormatLevel().FormatGreen();
            // The image comes from the model according to the place's kind. Any place that is not
            // a mine must carry a CapitalModel, because the else branch casts to it
            // unconditionally.
            if (place.IsMine())
            {
                IconName.Value = ((MineModel)place.Model).ImageName;
            }
            else
            {
                IconName.Value = ((CapitalModel)place.Model).ImageName;
            }
            Show.Value = true;
        }

        #endregion
    }
}
