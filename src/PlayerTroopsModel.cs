/*
 * Serializable item model for the player-troops item type. It exposes a serialized description
 * read-only and always reports PLAYER_TROOPS as its item type.
 */
using System;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MTroop.Domain;
using Assets.Src.SG.Server.Enum;
using UnityEngine;
using Common = Assets.Src.Core.Common.Local;

namespace Assets.Src.SG.M.MTroop.Domain
{
    [Serializable]
    internal class PlayerTroopsModel : BasicItemModel
    {
        /// <summary>
        /// Filled only by serialization; nothing in this class assigns it.
        /// </summary>
        [SerializeField] private string desc;

        public string Desc
        {
            get { return desc; }
        }

        public override SGItemType ItemType
        {
            get { return SGItemType.PLAYER_TROOPS; }
        }
    }
}
