/*
 * Fixed data model for the VIP item. Its item type is always VIP, its item ID is that enum value
 * cast to int, and its alias is a constant string.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using System;

namespace Assets.Src.SG.M.MVip.Domain
{
    /// <summary>
    /// vip数据模型
    /// </summary>
    [Serializable]
    class VipModel : BasicItemModel
    {
        public VipModel()
        {
        }

        public override int ItemID
        {
            get { return (int)ItemType; }
        }

        public override string Alias
        {
            get { return "VIP$vip"; }
        }

        public override SGItemType ItemType
        {
            get { return SGItemType.VIP; }
        }
    }
}
