/*
 * Serialized config for a specials item. It holds a BuyOldCost value and a description, both
 * returned exactly as stored. ItemType reports OS_ACTIVITY_SPECIALS, the type OSActivitySpecials
 * builds on.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using UnityEngine;

namespace Assets.Src.SG.M.MActivity.Domain.OSActivity
{
    [global::System.Serializable]
    internal class OSActivitySpecialsModel : BasicItemModel
    {
        [SerializeField]
        private int buyOldCost;
        [SerializeField]
        private string desc;

        public OSActivitySpecialsModel()
        {

        }

        public override SGItemType ItemType
        {
            get { return SGItemType.OS_ACTIVITY_SPECIALS; }
        }

        public int BuyOldCost
        {
            get
            {
                return buyOldCost;
            }
        }

        public string Desc
        {
            get
            {
                return desc;
            }
        }
    }
}
