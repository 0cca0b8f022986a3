/*
 * Root view data for a report screen. It holds the report being shown, the IDs that tie it to a
 * mail and to players, and one child view data for each report section. Init gives every value a
 * neutral default: IDs are 0, strings are empty, Report is null and the action flags are false.
 * Sections stay at their own defaults until something calls their Update methods. ReportPanel
 * binds each child to its section panel, and DetectReportPanel binds the flags to buttons and the
 * chat panel.
 */
using FF.Event.Observable;
using Assets.Src.SG.System;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon.Report.Domain;
using Assets.Src.SG.M.MCommon.Report.ViewData;

namespace Assets.Src.SG.M.MCommon.Report
{
   internal class ReportViewData : BasicPanelViewData
    {
       public ReportViewData()
        {

        }

       protected override void Init()
        {
            base.Init();
            Title.Value = ("REPORT_TITLE" ) .GetLan();
            MailID = NewVal<long>(0);
            // BoxType reads COLISEUM until a caller sets the real box.
            BoxType = NewVal<MailBoxType>(MailBoxType.COLISEUM);
            RelatePlayerID = NewVal<long>(0);
            CheckPlayerID = NewVal<long>(0);
            // Report starts null, so anything that reads it must handle that case before a report
            // is assigned.
            Report = NewVal<BasicReport>(null);

            FromMail = NewVal<bool>(false);
            ContactPlayerName = NewVal<string>(string.Empty);

            BattleReportID = NewVal<string>(string.Empty);

            // Each NewData call creates a child view data that runs its own Init, which sets that
            // section's title and hidden state. ReportPanel binds these children by property, so
            // renaming a property means changing that binding too.
            BattleInfoVD = NewData<ReportBattleInfoViewData>();

            LostVD = NewData<ReportLostViewData>();
            RewardVD = NewData<ReportRewardViewData>();
            ProsperityVD = NewData<ReportProsperityViewData>();
            ResVD = NewData<ReportResourceViewData>();
            FormVD = NewData<ReportFormViewData>();
            PlayerDetectInfoVD = NewData<ReportPlayerDetectInfoViewData>();
            MineDetectInfoVD = NewData<ReportMineDetectInfoViewData>();
            MineResInfoVD = NewData<ReportMineResInfoViewData>();
            CityOccupyVD = NewData<ReportCityOccupyViewData>();

            // DetectReportPanel binds these four flags. The chat panel and the delete, write-mail
            // and attack buttons stay hidden or non-interactable until the flags are set true.
            ShowSendToChatPanel = NewVal<bool>(false);
            CanDelete = NewVal<bool>(false);
            CanWriteMail = NewVal<bool>(false);
            CanAttack = NewVal<bool>(false);
        }

       public ObsVal<long> MailID{ get; private set; }
       public ObsVal<long> RelatePlayerID{ get; private set; }
       public ObsVal<long> CheckPlayerID{ get; private set; }
       public ObsVal<MailBoxType> BoxType{ get; private set; }
       public ObsVal<BasicReport> Report { get; private set; }

       public ObsVal<bool> FromMail{ get; private set; }
       public ObsVal<string> ContactPlayerName{ get; private set; }

       public ObsVal<string> BattleReportID{ get; private set; }

       public ReportBattleInfoViewData BattleInfoVD{ get; private set; }

       public ReportPlayerDetectInfoViewData PlayerDetectInfoVD { get; private set; }

       public ReportMineDetectInfoViewData MineDetectInfoVD { get; private set; }

       public ReportLostViewData LostVD { get; private set; }

       public ReportRewardViewData RewardVD { get; private set; }

       public ReportProsperityViewData ProsperityVD { get; private set; }

       public ReportResourceViewData ResVD { get; private set; }

       public ReportMineResInfoViewData MineResInfoVD { get; private set; }

       public ReportFormViewData FormVD { get; private set; }

       public ReportCityOccupyViewData CityOccupyVD { get; private set; }

       public ObsVal<bool> ShowSendToChatPanel{ get; private set; }
       public ObsVal<bool> CanDelete{ get; private set; }
       public ObsVal<bool> CanWriteMail{ get; private set; }
       public ObsVal<bool> CanAttack{ get; private set; }
    }
}
