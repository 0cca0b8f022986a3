/*
 * An item model with no data of its own; it only reports its item type as GENERAL_TREASURE.
 */
using System;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MGeneral.Domain
{
    [Serializable]
    class GeneralTreasureModel : BasicItemModel
    {
        public GeneralTreasureModel()
        { }

        public override SGItemType ItemType { get { return SGItemType.GENERAL_TREASURE; } }
    }
}
