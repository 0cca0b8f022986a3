/*
 * Serialized item model reporting type LEGION_WELFARE_OWNER, with a read-only view of its
 * serialized activeTopLevel.
 */
#region

using System;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using UnityEngine;

#endregion

namespace Assets.Src.SG.M.MLegionWelfare.Domain
{
    [Serializable]
    internal class LegionWelfareModel : BasicItemModel
    {
        [SerializeField] private int activeTopLevel;

        public override SGItemType ItemType { get { return SGItemType.LEGION_WELFARE_OWNER; } }

        public int ActiveTopLevel { get { return activeTopLevel; } }
    }
}
