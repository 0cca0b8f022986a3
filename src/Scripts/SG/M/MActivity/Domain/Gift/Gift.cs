/*
 * One reward tier inside a gift bag: config from GiftModel plus an award list fixed at
 * construction. CanGain starts false. Update sets it to the inverse of the DTO's gain flag, and
 * SetGained clears it after a claim. The tier is keyed and identified by its ItemID.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;
using FF.Common.Stream;
using UnityEngine;

namespace Assets.Src.SG.M.MActivity.Domain.Gift
{
    internal class Gift:BasicItem<GiftModel>,Keyable<int>
    {
        public Gift(GiftModel model,IList<Award> awardList):base(model)
        {
            AwardList = awardList;
        }

        public void Update(GiftDTO dto)
        {
            CanGain = !dto.gain;
        }

        public bool CanGain { get; private set; }
        public IList<Award> AwardList { get; private set; }

        public void SetGained()
        {
            CanGain = false;
        }

        public override long ID
        {
            get { return ItemID; }
        }
        
        public int GetKey()
        {
            return ItemID;
        }
    }
}
