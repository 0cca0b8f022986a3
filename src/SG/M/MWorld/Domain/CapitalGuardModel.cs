/*
 * Serialized static data for a capital guard. It reports item type CAPITAL_GUARD, and GuardType
 * converts the stored guardType string to CapitalGuardType on every read.
 */
namespace Assets.Src.SG.M.MWorld.Domain
{
    using UnityEngine;
    using Assets.Src.Core.Framework.Domain;
    using Assets.Src.SG.Server.Enum;

    [global::System.Serializable]
    public class CapitalGuardModel : BasicItemModel
    {
        [SerializeField]
        private string guardType;       

        public override SGItemType ItemType
        {
            get { return SGItemType.CAPITAL_GUARD; }
        }

        public CapitalGuardType GuardType
        {
            get { return guardType.ToEnum<CapitalGuardType>(); }
        }
    }
}
