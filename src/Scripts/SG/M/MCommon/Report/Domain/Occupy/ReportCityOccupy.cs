/*
 * City occupation change built from a capital shares DTO. The gainer is stored as the attacking
 * legion and the payer as the defending one, and either may have no legion. The changed, gainer
 * and payer share values each pass through ConvertEffectiveDigit(2) before being kept as doubles.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.M.MCommon.Report.Domain.Legion;

namespace Assets.Src.SG.M.MCommon.Report.Domain.Occupy {
	class ReportCityOccupy {
        public ReportCityOccupy(TextCapitalSharesDTO dto, CapitalModel model) {
            AttackLegion = new ReportLegionInfo(dto.gainer);
            DefendLegion = new ReportLegionInfo(dto.payer);
            OccupyChanged = dto.shares.ConvertEffectiveDigit(2);
            AttackOccupy = dto.gainerShares.ConvertEffectiveDigit(2);
            DefendOccupy = dto.payerShares.ConvertEffectiveDigit(2);
            Model = model;
        }

        public CapitalModel Model {get; private set;}
        public ReportLegionInfo AttackLegion { get; private set; }
        public ReportLegionInfo DefendLegion { get; private set; }
        public double OccupyChanged { get; private set; }
        public double AttackOccupy { get; private set; }
        public double DefendOccupy { get; private set; }
    }
}
