/*
 * Fills a report view's data from a report object and handles the view's buttons, such as sharing
 * to chat, replaying the battle, attacking, going to a place on the map, asking the legion for
 * help, deleting and replying by mail. Subclasses supply the view data and every service through
 * abstract properties, and all other members read and write through them. On view entry,
 * InitReport unpacks the arguments and UpdateVD then picks a filler by the report's runtime type
 * (detect, coliseum or rob). Mail-dependent flags and actions check FromMail, which is true only
 * when the mail ID passed in is above zero.
 */
using System.Linq;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.Common;
using FF.Event;
using FF.IOC;
using FF.Worker;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;
using Assets.Src.SG.M.MCommon.Report.Domain;
using Assets.Src.SG.M.MCommon.Report.Domain.Battle;
using Assets.Src.SG.M.MCommon.Report.Domain.Troop;
using Assets.Src.SG.M.MBattle;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MMail;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.M.MWorld.Domain;

namespace Assets.Src.SG.M.MCommon.Report
{
    internal abstract class ReportPresenter : Presenter
    {
        /// <summary>
        /// Shared state for the whole presenter: each update method writes sections of this object,
        /// and the actions read the report, mail and player IDs back from it.
        /// </summary>
        protected abstract ReportViewData ReportVD { get; }

        protected abstract MailService MailService { get; }
        protected abstract PlayerService PlayerService { get; }
        protected abstract ItemService ItemService { get; }
        protected abstract ResourcesService ResService { get; }
        protected abstract BattleService BattleService { get; }
        protected abstract WorldService WorldService { get; }
        protected abstract LegionService LegionService { get; }

        public void CloseSendToChatPanel()
        {
            ReportVD.ShowSendToChatPanel.Value = false;
        }

        public void OpenSendToChatPanel()
        {
            ReportVD.ShowSendToChatPanel.Value = true;
        }

        public void SendToLegionChannel()
        {
            SendToChannel(ChatChannelType.LEGION);
            CloseSendToChatPanel();
        }

        public void SendToWorldChannel()
        {
            SendToChannel(ChatChannelType.WORLD);
            CloseSendToChatPanel();
        }

        /// <summary>
        /// The mail is shared only when the report was opened from a mail, but the click sound
        /// plays in every case.
        /// </summary>
        private void SendToChannel(ChatChannelType type)
        {
            if (ReportVD.FromMail.Value)
            {
                MailService.ShareMail((MailBoxType)ReportVD.BoxType.Value, (long)ReportVD.MailID.Value, type);
            }
            AudioService.Ins.PlayAudio(SGAudioType.EFFECT_UI_CLICK_202);
        }

        public void PlayReport()
        {
            BattleService.PlayReport((string)ReportVD.BattleReportID);
        }

        /// <summary>
        /// Chooses the target to attack: the detected place for a detect report, or for a rob
        /// report the other side's place, meaning the defender's if the current player attacked and
        /// the attacker's otherwise.
        /// </summary>
        public void AttackPlace()
        {
            Place place = null;
            if (ReportVD.Report.Value is BasicDetectReport)
            {
                place = ((BasicDetectReport)ReportVD.Report.Value).DetectPlace;
            }
            else if (ReportVD.Report.Value is RobBattleReport)
            {
                RobBattleReport report = (RobBattleReport)ReportVD.Report.Value;
                if (PlayerService.Player.CheckMySelf((long)report.AttackPlace.PlayerID))
                {
                    place = report.DefendPlace;
                }
                else
                {
                    place = report.AttackPlace;
                }
            }
            // Assumes the chosen place is a TextPlace. Cities open a city-rob troop panel and
            // mines open a mine troop panel, while any other kind opens nothing, though the report
            // view still closes below.
            TextPlace city = (TextPlace)place;
            if (city.IsCity())
            {
                // The target text is filled with the place name, then its column and row.
                ViewFacade.OpenTroop(TroopTarget.CreateTroopTargetForCityRob(place, WorldService.MyPosition, 
                    CommonExtensions.GetLan("TROOP_ATTACK_TARGET_DESC").Formatx(place.Name, place.Position.Col, place.Position.Row)));
            }
            else if (city.IsMine())
            {
                ViewFacade.OpenTroop(TroopTarget.CreateTroopTargetForMine(place, WorldService.MyPosition,
                    CommonExtensions.GetLan("TROOP_ATTACK_TARGET_DESC").Formatx(place.Name, place.Position.Col, place.Position.Row)));
            }
            CloseView();
        }

        /// <summary>
        /// Closes this view and the configured list of views first, then switches the world to the
        /// OVERSEAS state before focusing, so the focus happens on the world map.
        /// </summary>
        public void GoToPlace(Pos pos)
        {
            CloseView();
            ClosePreView();
            WorldService.ChangeaWorldState(WorldState.OVERSEAS);
            WorldService.Focus(pos, false);
        }

        /// <summary>
        /// Game time of the last legion-help send, kept per presenter instance. Starting at 0 lets
        /// the first request through once GameTime exceeds the gap.
        /// </summary>
        private long lastSendLegionHelpTime = 0;
        public void SendLegionHelp()
        {
            if (LegionService.HasLegion)
            {
                // The gap check is strict. With a gap of 60 and a last send at 1000, a press at
                // 1050 gives 50, which is not above 60, so the prompt opens, while a press at 1061
                // sends.
                if (GameClock.GameTime - lastSendLegionHelpTime > (long)Local.Ins["REPORT_LEGION_HELP_BTN_SEND_GAP"])
                {
                    MailService.SendLegionInvite((MailBoxType)ReportVD.BoxType.Value, (long)ReportVD.MailID.Value);
                    // The timestamp moves only on a real send, so pressing during the gap does not
                    // extend the wait.
                    lastSendLegionHelpTime = GameClock.GameTime;
                }
                else
                {
                    ViewFacade.OpenPrompt(CommonExtensions.GetLan("REPORT_LEGION_HELP_BTN_SEND_GAP_PROMPT"));
                }
            }
            else
            {
                ViewFacade.OpenPrompt(CommonExtensions.GetLan("CHAT_VIEW_NO_LEGION_PROMPT"));
            }
        }

        /// <summary>
        /// Reads a comma-separated list of view codes from the localized text table and closes each
        /// of those views.
        /// </summary>
        private void ClosePreView()
        {
            CommonExtensions.GetLan("MAIL_REPORT_GOTO_WORLD_POSITION_CLOSE_VIEW_CODE_LIST").SplitByChar(',')
                .Stream().ForEach(i => ViewService.CloseView(i));
        }

        public void DeleteRecord()
        {
            // Deleting the mail and closing the view happen only in the confirm callback, and at
            // that point the IDs are read from the view data.
            ViewFacade.OpenNormalConfirmBox(CommonExtensions.GetLan("COLISEUM_RECORD_VIEW_DELETE_RECORD_PROMPT"), () =>
            {
                MailService.DeleteMail((MailBoxType)ReportVD.BoxType.Value, (long)ReportVD.MailID);
                CloseView();
            });
        }

        public void WriteMail()
        {
            ViewFacade.OpenWriteMail((string)ReportVD.ContactPlayerName, string.Empty, true);
        }

        /// <summary>
        /// UpdateReport must run first because it sets ContactPlayerName, which CanWriteMail
        /// depends on.
        /// </summary>
        private void UpdateVD()
        {
            UpdateReport();
            // Deleting needs three things: the viewer must be the player the report relates to,
            // the box must not be the coliseum box, and the report must come from a mail.
            ReportVD.CanDelete.Value = (ReportVD.CheckPlayerID.Value == ReportVD.RelatePlayerID.Value)
                && (ReportVD.BoxType.Value != MailBoxType.COLISEUM) && ReportVD.FromMail.Value;
            ReportVD.CanWriteMail.Value = ((string)ReportVD.ContactPlayerName).IsNotBlank() && ReportVD.FromMail.Value;
        }

        /// <summary>
        /// Dispatches on the runtime type of the report. A report matching none of these types
        /// leaves every section unfilled.
        /// </summary>
        private void UpdateReport()
        {
            if (ReportVD.Report.Value is BasicDetectReport)
            {
                UpdateDetectReport();
            }
            else if (ReportVD.Report.Value is ColiseumBattleReport)
            {
                UpdateColiseumReport();
            }
            else if (ReportVD.Report.Value is RobBattleReport)
            {
                UpdateRobReport();
            }
        }

        private void UpdateColiseumReport()
        {
            ColiseumBattleReport report = (ColiseumBattleReport)ReportVD.Report.Value;
            UpdateBattleReport(report);
            ReportVD.BattleInfoVD.Show.Value = true;
            // The win or lose wording follows the attacking troop's IsWin flag, whatever side the
            // viewer was on, and the time is shown as month-day hour:minute.
            ReportVD.BattleInfoVD.Desc.Value = CommonExtensions.GetLan("REPORT_COLISEUM_BATTLE_INFO_DESC").Formatx(
                GetColiseumPlayerName(report.AttackTroop.Player).FormatGreen(),
                GetColiseumPlayerName(report.DefendTroop.Player).FormatGreen(),
                report.Time.FormatTimeSpan_MDHM("{0:D2}-{1:D2} {2:D2}:{3:D2}"),
                report.AttackTroop.IsWin ? CommonExtensions.GetLan("REPORT_ROB_BATTLE_WIN").FormatGreen() : CommonExtensions.GetLan("REPORT_ROB_BATTLE_LOSE").FormatRed());
            ReportVD.RewardVD.Update(report.GetShowAwardList((long)ReportVD.RelatePlayerID));
        }

        /// <summary>
        /// Shows a localized self label instead of the name when the player is the current player.
        /// </summary>
        private string GetColiseumPlayerName(BasicPlayer player)
        {
            if (PlayerService.Player.CheckMySelf(player.ID))
            {
                return CommonExtensions.GetLan("REPORT_COLISEUM_MY_NAME");
            }
            return player.Name;
        }

        private void UpdateRobReport()
        {
            RobBattleReport report = (RobBattleReport)ReportVD.Report.Value;
            ReportVD.BattleInfoVD.Desc.Value = GetRobBattleInfoDesc(report);
            ReportVD.BattleInfoVD.Show.Value = true;
            // The legion-help button appears only for mail reports in which the current player was
            // the defender.
            ReportVD.BattleInfoVD.ShowLegionHelpBtn.Value = ReportVD.FromMail.Value && PlayerService.Player.CheckMySelf(report.DefendPlace.PlayerID);
            UpdateBattleReport(report);
            // Picks who to reply to. If the current player attacked, the contact is the defender's
            // place name, but only when that place is a city. Otherwise the contact is the
            // attacker.
            if (PlayerService.Player.CheckMySelf((long)report.AttackPlace.PlayerID))
            {
                if (report.DefendPlace.IsCity())
                {
                    ReportVD.ContactPlayerName.Value = report.DefendPlace.Name;
                }
            }
            else
            {
                ReportVD.ContactPlayerName.Value = report.AttackPlace.Name;
            }
            // The prosperity, resource and reward sections are all computed from the related
            // player's point of view, not the viewer's.
            ReportVD.ProsperityVD.Update(report, (long)ReportVD.RelatePlayerID);
            ReportVD.ResVD.Update(CommonExtensions.GetLan("REPORT_RESOURCE_PROMPT"), report.ResInfo, report.IsWin((long)ReportVD.RelatePlayerID));
            ReportVD.RewardVD.Update(report.GetShowAwardList((long)ReportVD.RelatePlayerID));
            ReportVD.CityOccupyVD.Update(report);
            ReportVD.CanAttack.Value = ReportVD.FromMail.Value && report.CanAttack;
        }

        private void UpdateBattleReport(BasicBattleReport report)
        {
            ReportVD.BattleReportID.Value = report.BattleReportID;
            // The loss list always holds exactly two troops, the attacker first and then the
            // defender.
            ReportVD.LostVD.Update(new ReportTroop[] { report.AttackTroop, report.DefendTroop }.ToList());
        }

        private string GetRobBattleInfoDesc(RobBattleReport report)
        {
            // Uses the attack or defend wording depending on which troop belongs to the related
            // player.
            string desc = report.GetPlayerTroop((long)ReportVD.RelatePlayerID).IsAttack ? 
                CommonExtensions.GetLan("REPORT_ROB_BATTLE_ATTACK_INFO_DESC") : CommonExtensions.GetLan("REPORT_ROB_BATTLE_DEFEND_INFO_DESC");
            TextPlace otherPlace = report.GetOtherPlayerPlace((long)ReportVD.RelatePlayerID);
            return desc.Formatx(otherPlace.Name.Append(otherPlace.Position.GetShowPosStr()).FormatGreen(), 
                report.DefendPlace.Position.GetShowPosStr().FormatGreen(), 
                report.Time.FormatTimeSpan_MDHM("{0:D2}-{1:D2} {2:D2}:{3:D2}").FormatGreen(), 
                report.GetPlayerTroop((long)ReportVD.RelatePlayerID).GetBattleResultDesc(), 
                (report.IsWin((long)ReportVD.RelatePlayerID) ? report.GetAlterResNum((long)ReportVD.RelatePlayerID, ResourcesType.PRESTIGE) : 0L).ToString().FormatGreen(),
                report.DefendPlace.OccupantName.FormatGreen()
            );
        }

        /// <summary>
        /// Cities fill the resource, contact and player-detect sections. Mines fill the mine output
        /// text and mine-detect section, and capitals reuse only the mine-detect section. The
        /// formation and attack flag are set for every place kind.
        /// </summary>
        private void UpdateDetectReport()
        {
            BasicDetectReport report = (BasicDetectReport)ReportVD.Report.Value;
            if (report.DetectPlace.IsCity())
            {
                ReportVD.ResVD.Update(CommonExtensions.GetLan("REPORT_CITY_DETECT_RESOURCE_PROMPT"), report.CityResInfo, true);
                ReportVD.ContactPlayerName.Value = report.DetectPlace.Name;
                ReportVD.PlayerDetectInfoVD.Update(GetDetectInfoDesc(report.DetectPlace, report.DetectTime), report.DetectPlace);
            }
            else if (report.DetectPlace.IsMine())
            {
                ReportVD.MineResInfoVD.Desc.Value = CommonExtensions.GetLan("REPORT_MINE_DETECT_RESOURCE_PROMPT").Formatx(
                    report.DetectPlace.OutputSpeed.ToString().FormatGreen(), ResService.GetResource(report.DetectPlace.OutputResItemID).Name,
                    report.DetectPlace.OutputedNum.ToString().FormatGreen());
                ReportVD.MineResInfoVD.Show.Value = true;
                ReportVD.MineDetectInfoVD.Update(GetDetectInfoDesc(report.DetectPlace, report.DetectTime), report.DetectPlace);
            }
            else if (report.DetectPlace.IsCapital())
            {
                ReportVD.MineDetectInfoVD.Update(GetDetectInfoDesc(report.DetectPlace, report.DetectTime), report.DetectPlace);
            }
            ReportVD.FormVD.Update(report.TroopThumb.FormFighterList);
            ReportVD.CanAttack.Value = ReportVD.FromMail.Value && report.CanAttack;
        }

        private string GetDetectInfoDesc(TextPlace place, long detectTime)
        {
            string placeName = place.Name;
            if (place.IsCity())
            {
                // Only city names get their level appended.
                placeName += place.Level.FormatLevel(true);
            }
            string legionName = place.LegionName;
            string occupant = place.OccupantName;
            // A capital with no legion takes its holder and holder legion from the capital model
            // in place of the place's own occupant and legion name. This assumes Model is a
            // CapitalModel.
            if (place.IsCapital() && !place.HasLegion)
            {
                CapitalModel capital = (CapitalModel)place.Model;
                occupant = capital.HolderName;
                legionName = capital.HolderLegionName;
            }
            return CommonExtensions.GetLan("REPORT_DETECT_INFO_DESC").Formatx(placeName.FormatGreen(),
                detectTime.FormatTimeSpan_MDHM("{0:D2}-{1:D2} {2:D2}:{3:D2}").FormatGreen(),
                place.Position.GetShowPosStr().FormatGreen(), legionName.FormatGreen(), occupant.FormatGreen());
        }

        public override void OnViewEnter(object[] args)
        {
            // Order matters: the base entry runs first, the view data is filled from the arguments
            // next, and the derived fields are computed last.
            base.OnViewEnter(args);
            InitReport(args);
            UpdateVD();
        }

        /// <summary>
        /// The arguments are expected as the report, then the related player ID as a boxed long,
        /// then the mail box type, then the mail ID as a boxed long. An unboxing cast throws if a
        /// slot holds another type, for example a boxed int in a long slot.
        /// </summary>
        protected void InitReport(object[] args)
        {
            ReportVD.CheckPlayerID.Value = PlayerService.Player.PlayerID;
            ReportVD.Report.Value = (BasicReport)args[0];
            ReportVD.RelatePlayerID.Value = (long)args[1];
            ReportVD.BoxType.Value = (MailBoxType)args[2];
            ReportVD.MailID.Value = (long)args[3];
            // A mail ID of 0 or below marks the report as not opened from a mail, which hides the
            // delete, reply, share and attack options that depend on it.
            ReportVD.FromMail.Value = ReportVD.MailID.Value > 0;
            InitFormPos();
        }

        /// <summary>
        /// Sets the position of each formation point that has a FORM_POINT item model to that
        /// model's default position, matched by its Index.
        /// </summary>
        private void InitFormPos()
        {
            ItemService.GetItemModels<FormPointModel>(SGItemType.FORM_POINT, null).Stream<FormPointModel>().ForEach(i => {
                ReportVD.FormVD.FormVD.GetPoint(i.Index).PointPos.Value = i.DefPos;
            });
        }
    }
}
