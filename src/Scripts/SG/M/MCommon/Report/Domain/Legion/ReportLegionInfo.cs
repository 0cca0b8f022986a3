/*
 * Legion ID and name taken from a DTO that may be null. Update first resets to ID 0 and an empty
 * name, so a null DTO or a reused instance keeps no old values. HasLegion needs an ID above 0.
 */
using Assets.Src.SG.Server.DTO;
using FF.Worker;
using FF.Common;

namespace Assets.Src.SG.M.MCommon.Report.Domain.Legion {
    public class ReportLegionInfo {
        public ReportLegionInfo(LegionInfoDTO dto = null) {
            Update(dto);
        }

        public void Update(LegionInfoDTO dto) {
            LegionID = 0;
            LegionName = string.Empty;
            if(dto.IsNotNull()) {
                LegionID = dto.id;
                LegionName = dto.name;
            }
        }
         
        public long LegionID {private set; get; }
        public string LegionName {private set; get; }
        public bool HasLegion {get{return LegionID > 0;}}
    }
}
