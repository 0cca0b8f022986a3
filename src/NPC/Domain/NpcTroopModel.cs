/*
 * A read-only NPC troop record. Its level, description, formation fighters, head and power come
 * from Unity-serialized private fields, and getters with no setters expose them, so only
 * deserialization fills them.
 */
using System;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.Server.Enum;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MNpc.Domain
{
    [Serializable]
    [SLua.CustomLuaClass]
    public class NpcTroopModel : BasicItemModel
    {
        public override SGItemType ItemType { get { return SGItemType.NPC_TROOPS; } }

        [SerializeField]
        private int level;
        public int Level { get { return level; } }

        [SerializeField]
        private string desc;
        public string Desc { get { return desc; } }

        [SerializeField]
        private FormPointFighterModel[] pointFighters;

        /// <summary>
        /// Returns the serialized array itself typed as IList, so index writes change this model,
        /// while Add or Remove throw because arrays are fixed size.
        /// </summary>
        public IList<FormPointFighterModel> Fighters { get { return pointFighters; } }

        [SerializeField]
        private string head;
        public string Head { get { return head; } }

        [SerializeField]
        private int power;

        public int Power { get { return power; } }
    }
}
