/*
 * Holds the award list for one side of a report. Setting AwardList with a value that IsNotBlank
 * rejects keeps the current list, and both reads and writes go through Stream().ToList(). TotalNum
 * adds up Num over every award whatever its type; for example, awards of 300 and 2 give 302.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Src.SG.M.MMail.Domain;
using FF.Common;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MResources.Domain;
using FF.Worker;
using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MCommon.Report.Domain.Res {
	class ReportRewardInfo {
        IList<Award> mAwardList = new List<Award>();

        public long TotalNum {
            get {
                return mAwardList.Stream().Map(res => res.Num).Sum();
            }
        }

        public IList<Award> AwardList {
            get {
                return mAwardList.Stream().ToList();
            }
            set {
                if(value.IsNotBlank()) {
                    mAwardList = value.Stream().ToList();
                }
            }
        }
        
    }
}
