/*
 * Serialized config for a soldier dial. It holds a description, the count and cost for the normal
 * option and for the multi option, and the resource type that holds free uses. Values are returned
 * as stored, except freeResType, which is converted with ToEnum on every read. ItemType reports
 * SOLDIER_DIAL.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using SLua;
using UnityEngine;

namespace Assets.Src.SG.M.MActivity.Domain.SoldierDial
{
    [CustomLuaClass]
    [global::System.Serializable]
    internal class SoldierDialModel : BasicItemModel
    {
        [SerializeField]
        private string desc;

        [SerializeField]
        private int normalTimes;

        [SerializeField]
        private int normalCost;

        [SerializeField]
        private int multiTimes;

        [SerializeField]
        private int multiCost;

        [SerializeField]
        private string freeResType;

        public SoldierDialModel()
        {
            
        }

        public string Desc
        {
            get { return desc; }
        }

        public int NormalTimes
        {
            get { return normalTimes; }
        }

        public int NormalCost
        {
            get { return normalCost; }
        }

        public int MultiTimes
        {
            get { return multiTimes; }
        }

        public int MultiCost
        {
            get { return multiCost; }
        }

        /// <summary>
        /// Unlike RouletteModel, where the free resource type is a fixed constant, this one comes
        /// from config and can differ per dial.
        /// </summary>
        public ResourcesType FreeResType
        {
            get { return freeResType.ToEnum<ResourcesType>(); }
        }

        public override SGItemType ItemType
        {
            get { return SGItemType.SOLDIER_DIAL; }
        }
    }
}
