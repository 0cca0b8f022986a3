/*
 * Represents an ARM_STORE item that keeps, next to its serialized model, which equipment currently
 * sits in each equipment slot, keyed by EquipType. ArmStoreModel and ArmStoreEquipModel carry the
 * serialized fields and convert stored strings to enums on every read. Because GetEquip indexes
 * the dictionary directly, callers check HasEquip first.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using FF.Event.Observable;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Assets.Src.SG.M.MEquip.Domain
{
    class ArmStore : BasicItem<ArmStoreModel>
    {
        /// <summary>
        /// Holds at most one Equip per EquipType. It is empty until PutOnEquip is called.
        /// </summary>
        private Dictionary<EquipType, Equip> equipMap;
        
        public ArmStore(ArmStoreModel model) : base(model)
        {
            equipMap = new Dictionary<EquipType, Equip>();
        }

        public override long ID
        {
            get { return Model.ItemID; }
        }

        public void Clear()
        {
            equipMap.Clear();
        }

        /// <summary>
        /// Assigns by key, so an equip of a type that is already filled replaces the previous one.
        /// </summary>
        public void PutOnEquip(Equip equip)
        {
            equipMap[equip.EquipType] = equip;
        }

        /// <summary>
        /// Removes whatever equip fills the given equip's type slot, matching by type rather than
        /// by instance. If nothing fills that slot, the call does nothing.
        /// </summary>
        public void TakeOffEquip(Equip equip)
        {
            if (equipMap.ContainsKey(equip.EquipType))
            {
                equipMap.Remove(equip.EquipType);
            }
        }

        public FighterCategory FighterCategory
        {
            get { return Model.FighterCategory; }
        }

        public List<ArmStoreEquipModel> EquipInfoList
        {
            get { return Model.EquipInfoList; }
        }

        public bool HasEquip(EquipType type)
        {
            return equipMap.ContainsKey(type);
        }

        /// <summary>
        /// Throws KeyNotFoundException when no equip of that type has been put on.
        /// </summary>
        public Equip GetEquip(EquipType type)
        {
            return equipMap[type];
        }
    }

    [Serializable]
    class ArmStoreEquipModel
    {
        [SerializeField]
        private string type;

        [SerializeField]
        private int level;

        [SerializeField]
        private string desc;

        /// <summary>
        /// The stored string goes through ToEnum on every access and is not cached.
        /// </summary>
        public EquipType EquipType { get { return type.ToEnum<EquipType>(); } }
        public int Level { get { return level; } }
        public string Desc { get { return desc; } }
    }

    [Serializable]
    class ArmStoreModel : BasicItemModel
    {
        [SerializeField]
        private string fighterCategory;

        [SerializeField]
        private List<ArmStoreEquipModel> equipTypes;

        public override SGItemType ItemType
        {
            get { return SGItemType.ARM_STORE; }
        }

        /// <summary>
        /// Like EquipType above, this is converted from its serialized string each time it is read.
        /// </summary>
        public FighterCategory FighterCategory { get { return fighterCategory.ToEnum<FighterCategory>(); } }
        public List<ArmStoreEquipModel> EquipInfoList { get { return equipTypes; } }
    }
}
