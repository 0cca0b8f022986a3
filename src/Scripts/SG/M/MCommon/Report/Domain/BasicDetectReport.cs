/*
 * Detect report holding when and where the detection happened, a thumbnail of the troop seen and
 * the city resources found. CanAttack reads DetectPlace, so that place must be set before
 * CanAttack is asked.
 */
using System;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.M.MCommon.Report.Domain.Res;
using Assets.Src.SG.M.MForm.Domain;

namespace Assets.Src.SG.M.MCommon.Report.Domain {
	class BasicDetectReport : BasicReport {
        public BasicDetectReport() {
            CityResInfo = new ReportRewardInfo();
        }

        public long DetectTime {get; set;}
        public TextPlace DetectPlace { get; set; }
        public OtherTroopThumb TroopThumb { get; set; }
        public bool CanAttack { get { return !DetectPlace.IsCapital(); }}
        public ReportRewardInfo CityResInfo{get; private set;}
        public override ReportType Type { get{ return ReportType.DETECT; }}
	}
}
