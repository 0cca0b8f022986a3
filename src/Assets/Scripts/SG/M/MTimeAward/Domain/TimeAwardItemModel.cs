/*
 * Config row type for timed awards that reports the TIME_AWARD_ITEM item type.
 */
using System;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MTimeAward.Domain
{
    [Serializable]
    class TimeAwardItemModel : BasicItemModel
    {
        public override SGItemType ItemType
        {
            get { return SGItemType.TIME_AWARD_ITEM; }
        }
    }
}
