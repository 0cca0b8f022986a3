/*
 * Award whose quantity is computed lazily. The base is built with 0, and the first read of Num
 * asks the AwardModel to count it from self and the extra parameters. The result is cached in mNum
 * and returned on every later read.
 */
using System.Collections.Generic;

using Assets.Src.Core.Common;

namespace Assets.Src.Core.Framework.Domain
{
    public class DynamicAward : Award
    {
        private ItemCore mSelf;
        private AwardModel mAwardModel;
        private IDictionary<string, object> mExtParams;
        private long? mNum;

	    public DynamicAward(ItemModel model, ItemCore self, AwardModel awardModel,IDictionary<string, object> extParams = null) : base(model, 0) 
        {
            mSelf = self;
            mAwardModel = awardModel;
            mExtParams = extParams;
	    }

        public override long Num
        {
            get 
            {
                // The count runs once per instance, so later changes to self or to the extParams
                // dictionary do not change Num.
                if (mNum.IsNull()) mNum = mAwardModel.CountNumber(mSelf, mExtParams);
                return mNum.Value;
            }
        }
    }
}
