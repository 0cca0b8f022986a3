/*
 * Holds a pending paid-back amount copied from its DTO, plus an award list attached separately
 * through SetAward after construction; AwardList stays null until then.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MPayPlan.Domain
{
    class PaidBack
    {
        private float mAmount;

        private IList<Award> mAwardList;

        public PaidBack(PaidBackDTO dto)
        {
            mAmount = dto.amount;
        }

        public void SetAward(IList<Award> awardList)
        {
            mAwardList = awardList;
        }

        public IList<Award> AwardList { get { return mAwardList; } }

        public float Amount { get { return mAmount; } }
    }
}
