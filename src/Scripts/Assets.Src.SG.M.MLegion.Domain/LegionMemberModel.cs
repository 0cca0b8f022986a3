/*
 * Item model with no data of its own; it only reports SGItemType.LEGION_MEMBER, and LegionModule
 * binds it by name.
 */
using System;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MLegion.Domain
{
    [Serializable]
    class LegionMemberModel : BasicItemModel
    {
        public override SGItemType ItemType
        {
            get { return SGItemType.LEGION_MEMBER; }
        }
    }
}
