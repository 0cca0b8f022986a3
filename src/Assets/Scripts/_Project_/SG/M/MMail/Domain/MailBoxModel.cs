/*
 * Item model whose only behaviour is reporting MAIL_BOX as its item type. It is serializable and
 * exposed to Lua.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using SLua;
using System;

namespace Assets.Src.SG.M.MMail.Domain
{
    /// <summary>
    /// 邮箱数据类型范例
    /// </summary>
    [Serializable]
    [CustomLuaClass]
    class MailBoxModel:BasicItemModel
    {
        public override SGItemType ItemType
        {
            get { return SGItemType.MAIL_BOX; }
        }
    }
}
