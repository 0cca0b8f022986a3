/*
 * Common base for reports. Each subclass states its ReportType, and the Is...Report checks compare
 * against it; for example, ColiseumBattleReport makes IsColiseumReport true.
 */
using System;


namespace Assets.Src.SG.M.MCommon.Report.Domain {
    abstract class BasicReport {
        public bool IsRobReport() {
            return Type == ReportType.ROB;
        }

        public bool IsDetectReport() {
            return Type == ReportType.DETECT;
        }

        public bool IsColiseumReport() {
            return Type == ReportType.COLISEUM;
        }

        public bool IsStationReport() {
            return Type == ReportType.STATION;
        }

        public abstract ReportType Type { get; }
    }
}
