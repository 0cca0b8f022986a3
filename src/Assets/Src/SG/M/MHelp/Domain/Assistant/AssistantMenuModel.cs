/*
 * Serializable menu entry for the assistant, exposed to Lua through SLua, whose follow-up menus
 * are stored as one comma-separated id string and parsed into integers on each read.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using SLua;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MHelp.Domain.Assistant
{

    [Serializable]
    [SLua.CustomLuaClass]
    internal class AssistantMenuModel:BasicItemModel
    {
        [SerializeField]
        private bool topMenu;
       
        [SerializeField]
        private String nextMenuList;

        [SerializeField]
        private List<String> paramsList;

        [SerializeField]
        private String desc;

        public AssistantMenuModel()
        {

        }

        public bool TopMenu
        {
            get
            {
                return this.topMenu;
            }
        }

        /// <summary>
        /// A new list is built on every access, so edits to it do not change the model; "3,7"
        /// yields [3, 7], and a string failing IsStrNotBlank yields an empty list.
        /// </summary>
        public IList<Int32> NextMenuList
        {
            get
            {
                if(this.nextMenuList.IsStrNotBlank())
                {
                    // StringSplitOptions.None keeps empty segments, so every piece, including any
                    // empty one, goes to Convert.ToInt32.
                    return nextMenuList.SplitByChar(',',StringSplitOptions.None)
                        .Stream()
                        .Map(menu=>Convert.ToInt32(menu))
                        .ToList();
                }
                return new List<Int32>();
            }
        }

        /// <summary>
        /// Re-parses the id string through NextMenuList on every call.
        /// </summary>
        public Boolean HasNextMenu
        {
            get
            {
                return this.NextMenuList.IsNotBlank();
            }
        }

        public List<String> ParamsList
        {
            get
            {
                return this.paramsList;
            }
        }



        public String Desc
        {
            get
            {
                return this.desc;
            }
        }


        public override SGItemType ItemType
        {
            get { return SGItemType.ASSISTED_MENU; }
        }
    }




}
