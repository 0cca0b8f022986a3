/*
 * Builds report domain objects from server DTOs, turning item IDs into item models through
 * ItemService, defender names through NpcService and troop thumbnails through FormService.
 * Coliseum and rob battle reports share UpdateBattleReport, which records each troop's soldier
 * losses and six award and cost lists. Rob reports also get both places, the robbed resources and
 * optional city-occupation data. Detect reports get a troop thumbnail, the place, the detect time
 * and the city's resources. Start and Stop do no work.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.M.MNpc;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using FF.Common;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.SG.M.MCommon.Report.Domain;
using Assets.Src.SG.M.MCommon.Report.Domain.Battle;
using Assets.Src.SG.M.MCommon.Report.Domain.Occupy;
using Assets.Src.SG.M.MCommon.Report.Domain.Res;
using Assets.Src.SG.M.MCommon.Report.Domain.Troop;

namespace Assets.Src.SG.M.MCommon.Report
{
    internal class ReportService : Service
    {
        [Inject(false)]
        private ItemService mItemService;
        [Inject(false)]
        private NpcService mNpcService;
        [Inject(false)]
        private FormService mFormService;

        /// <summary>
        /// Yields nothing, so starting the service finishes at once.
        /// </summary>
        public IEnumerator<Yieldable> Start()
        {
            yield break;
        }

        public BasicBattleReport CreateColiseumReport(TextBattleResultDTO dto)
        {
            ColiseumBattleReport report = new ColiseumBattleReport(dto);
            UpdateBattleReport(report, dto);
            return report;
        }

        public RobBattleReport CreateRobBattleReport(TextWorldBattleRecordDTO dto, TextBattleResultDTO battleResultDTO, TextCapitalSharesDTO cityOccupyDTO)
        {
            RobBattleReport report = new RobBattleReport(dto, battleResultDTO);
            UpdateBattleReport(report, battleResultDTO);
            report.AttackPlace = CreateTextPlace(dto.attackPlace);
            report.DefendPlace = CreateTextPlace(dto.defendPlace);
            // The robbed resources go into ResInfo, which the presenter shows as the rob report's
            // resource section.
            UpdateRewardInfo(report.ResInfo, dto.robStuffs);
            report.CityOccupy = CreateCityOccupy(cityOccupyDTO);
            return report;
        }

        private void UpdateBattleReport(BasicBattleReport report, TextBattleResultDTO dto)
        {
            UpdateTroop(report.AttackTroop, dto.attacker);
            UpdateTroop(report.DefendTroop, dto.defender);
            // Runs after UpdateTroop and replaces the defender player's name with the one
            // NpcService derives from the DTO's name, symbol and item ID.
            report.DefendTroop.Player.UpdateName(mNpcService.GetName(dto.defender.name, dto.defender.symbol, dto.defender.itemID));
            UpdateRewardInfo(report.AttackReward, dto.attackAwards);
            UpdateRewardInfo(report.AttackCost, dto.attackCosts);
            UpdateRewardInfo(report.DefendReward, dto.defendAwards);
            UpdateRewardInfo(report.DefendCost, dto.defendCosts);
            UpdateRewardInfo(report.StationReward, dto.stationAwards);
            UpdateRewardInfo(report.StationCost, dto.stationCosts);
        }

        private void UpdateTroop(ReportTroop troop, TextTroopsResultDTO dto)
        {
            // Each battler adds one soldier entry holding its item model and loss count, in DTO
            // order.
            dto.battlers.Stream().ForEach(result => {
                troop.AddSoldier(new ReportTroopSoldier(
                    mItemService.GetItemModel<ItemModel>(result.itemID), result.lossNumber));
            });
        }

        public BasicDetectReport CreateDetectReport(TextReconnoitreReportDTO dto)
        {
            BasicDetectReport report = new BasicDetectReport();
            UpdateDetectReport(report, dto);
            return report;
        }

        private BasicDetectReport UpdateDetectReport(BasicDetectReport report, TextReconnoitreReportDTO dto)
        {
            // All four fields are filled from the DTO, and the same report instance is returned so
            // the caller can chain.
            report.TroopThumb = mFormService.CreateOtherTroopThumb(dto.troopsThumb);
            report.DetectPlace = CreateTextPlace(dto.place);
            report.DetectTime = dto.reconnoitreTime;
            UpdateRewardInfo(report.CityResInfo, dto.stuffList);
            return report;
        }

        private TextPlace CreateTextPlace(TextPlaceDTO dto)
        {
            return new TextPlace(dto, mItemService.GetItemModel<ItemModel>(dto.itemID));
        }

        private ReportRewardInfo UpdateRewardInfo(ReportRewardInfo resInfo, StuffListDTO dto)
        {
            // A null DTO leaves the existing AwardList untouched. Otherwise the list is replaced,
            // not appended to.
            if (dto.IsNotNull())
            {
                resInfo.AwardList = dto.stuffs.Stream().Map(stuff => new Award(
                    mItemService.GetItemModel<ItemModel>(stuff.itemID), stuff.number)).ToList();
            }
            return resInfo;
        }

        private ReportCityOccupy CreateCityOccupy(TextCapitalSharesDTO dto)
        {
            // Returns null, meaning no occupation section, when either the DTO or its gainer is
            // missing.
            if (dto.IsNotNull() && dto.gainer.IsNotNull())
            {
                return new ReportCityOccupy(dto, mItemService.GetItemModel<CapitalModel>(dto.capital));
            }
            return null;
        }

        public void Stop() { }
    }
}
