/*
 * Coliseum battle report with the same data as BasicBattleReport but typed COLISEUM. That type
 * makes GetShowAwardList skip its resource-type filtering and return the side's award list
 * unfiltered.
 */
using System;
using Assets.Src.SG.M.MMail.Domain;
using FF.Common;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon.Report.Domain.Troop;
using Assets.Src.SG.M.MCommon.Report.Domain.Res;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.M.MGeneral.Domain;
using FF.Worker;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Prompt;

namespace Assets.Src.SG.M.MCommon.Report.Domain {
    class ColiseumBattleReport : BasicBattleReport {

        public ColiseumBattleReport(TextBattleResultDTO dto) : base(dto) {

        }

        public override ReportType Type { get{ return ReportType.COLISEUM; }}
    }
}
