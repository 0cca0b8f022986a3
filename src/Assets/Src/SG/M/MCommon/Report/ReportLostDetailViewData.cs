/*
 * Builds the loss panel for one troop in a report. Update maps the troop's soldiers into a scroll
 * list of child rows and writes a coloured, localized header. The header covers the side, player,
 * VIP level, legion, first-strike status and general.
 */
using Assets.Src.SG.M.MCommon.Report.Domain.Troop;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;
using FF.Event.Observable;
using UnityEngine;


namespace Assets.Src.SG.M.MCommon.Report
{
    class ReportLostDetailViewData : BasicPanelViewData
    {
        #region properties

        public ObsVal<string> Desc
        {
            get;
            private set;
        }

        public ObsVal<string> NoLostDesc
        {
            get;
            private set;
        }

        public ObsVal<bool> NoLose
        {
            get;
            private set;
        }
        public ListViewData<ReportLostSoldierViewData> SoldierList
        {
            get;
            private set;
        }

        #endregion

        #region init

        protected override void Init()
        {
            base.Init();

            Desc = NewVal<string>(string.Empty);
            NoLostDesc = NewVal<string>("REPORT_NO_LOST_DESC".GetLan());
            NoLose = NewVal<bool>(false);
            SoldierList = NewData<ListViewData<ReportLostSoldierViewData>>();
        }

        #endregion

        #region update

        public void Update( ReportTroop troop )
        {
            // The no-loss message shows only for a winning troop that also lost nothing. A losing
            // troop is never flagged, whatever its losses.
            NoLose.Value = troop.IsWin && troop.IsNoLose;
            // Each soldier in TroopList gets its own row view data, and that row fills itself from
            // the soldier.
            SoldierList.RefreshDataList(troop.TroopList, (ReportLostSoldierViewData vd, ReportTroopSoldier soldier) =>
            {
                vd.Update(soldier);
            });

            // The header template is chosen by side. Its placeholder is filled with the player's
            // name in green, followed by the VIP level in yellow.
            string _desc = troop.IsAttack ? "REPORT_ATTACK_TROOP_TITLE_DESC".GetLan() : "REPORT_DEFEND_TROOP_TITLE_DESC".GetLan();
            _desc = _desc.Formatx(troop.Player.Name.FormatGreen().Append(troop.Player.VipLevel.FormatVIP().FormatColor(Color.yellow)));
            // The legion is added in brackets only when its name is not blank, so players without
            // a legion get no empty brackets.
            if (troop.Player.LegionName.IsNotBlank())
            {
                _desc += troop.Player.LegionName.IncludeInBracket().FormatGreen();
            }

            // The first-strike note goes after the name and legion, on the same line.
            if (troop.IsFightFirst)
            {
                _desc += "REPORT_TROOP_FIGHT_FIRST_DESC".GetLan();
            }

            // The general's line is started on a new line after all other header text, so it
            // always comes last.
            if (troop.HasGeneral())
            {
                _desc = _desc.AppendLine().Append("REPORT_TROOP_GENERAL_DESC".GetLan().Formatx(troop.GetGeneralName().FormatGreen()));
            }

            Desc.Value = _desc;
        }

        #endregion
    }
}
