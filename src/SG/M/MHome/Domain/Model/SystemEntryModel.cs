/*
 * Item model for a system entry. Its type is serialized as a string field, and Type parses it into
 * HomeOPType on each read. The parsed type also serves as the model's key.
 */
using System;
using Assets.Src.SG.Server.Enum;
using UnityEngine;

namespace Assets.Src.SG.M.MHome.Domain
{
    [Serializable]
    [SLua.CustomLuaClass]
    class SystemEntryModel : Core.Framework.Domain.BasicItemModel, Core.Common.Keyable<HomeOPType>
    {
        [SerializeField]private string type;
        public HomeOPType Type
        {
            get { return type.ToEnum<HomeOPType>(); }
        }
        public override SGItemType ItemType
        {
            get { return SGItemType.SYSTEM_ENTRY; }
        }

        public HomeOPType GetKey()
        {
            return this.Type;
        }
    }
}
