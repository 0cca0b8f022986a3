/**
 * 
 * 帮助信息描述
 * 
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using SLua;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MHelp.Domain
{


    /// <summary>
    /// One titled description block inside a help entry; its fields are filled by Unity
    /// serialization and exposed read-only.
    /// </summary>
    [Serializable]
    [SLua.CustomLuaClass]
    internal class HelpInfoDetailModel
    {
        [SerializeField]
        private String title;

        [SerializeField]
        private String desc;

        public HelpInfoDetailModel()
        {
        }

        public String Title
        {
            get
            {
                return this.title;
            }
        }

        public String Desc
        {
            get
            {
                return this.desc;
            }
        }


    }

    /// <summary>
    /// Help entry holding a type name and its ordered detail blocks, exposed to Lua through SLua.
    /// </summary>
    [Serializable]
    [SLua.CustomLuaClass]
    internal class HelpModel : BasicItemModel
    {

        [SerializeField]
        private String type;

        [SerializeField]
        private HelpInfoDetailModel[] helpInfoList;

        public HelpModel()
        {
        }

        /// <summary>
        /// The stored string is converted to HelpInfoType on every read, so the enum value is never
        /// cached.
        /// </summary>
        public HelpInfoType Type
        {
            get
            {
                return this.type.ToEnum<HelpInfoType>();
            }
        }

        /// <summary>
        /// Returns the serialized array itself, so changes to its elements affect the model, and
        /// because it is an array, Add or Remove through IList throw NotSupportedException.
        /// </summary>
        public IList<HelpInfoDetailModel> DetailList
        {
            get
            {
                return this.helpInfoList;
            }
        }



        public override SGItemType ItemType
        {
            get { return SGItemType.HELP; }
        }

    }



}
