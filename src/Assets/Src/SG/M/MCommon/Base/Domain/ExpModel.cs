/*
 * Serializable item model for experience items: the item type is looked up from ItemID, and desc,
 * quality and extraDesc are serialized strings read through properties.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using System;
using UnityEngine;

namespace Assets.Src.SG.M.MCommon.Base.Domain
{
    [Serializable]
    class ExpModel : BasicItemModel
    {
        public override SGItemType ItemType
        {
            get
            {
                return SGItemTypes.ForItemID(ItemID);
            }
        }

        [SerializeField]
        private string desc;

        public string Desc
        {
            get
            {
                return desc;
            }
        }

        [SerializeField]
        private string quality;

        public Quality Quality
        {
            get
            {
                // The stored string is converted to Quality again on every read.
                return quality.ToEnum<Quality>();
            }
        }

        [SerializeField]
        private string extraDesc;

        public string ExtraDesc
        {
            get
            {
                // A blank extraDesc is returned as String.Empty.
                return extraDesc.IsStrNotBlank() ? extraDesc : String.Empty;
            }
        }
    }
}
