/*
 * Serializable, Lua-visible list of level positions stored as "x,y" strings, reported as a
 * CAMPAIGN_LEVEL_POS item. GetPos converts the strings into Vector3 values on first use and then
 * indexes the cached list.
 */
namespace Assets.Src.SG.M.MCampaign.Domain
{
    using Assets.Src.Core.Framework.Domain;
    using Assets.Src.SG.Server.Enum;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Globalization;
    using global::System.Runtime.CompilerServices;
    using SLua;
    using UnityEngine;

    [CustomLuaClass, Serializable]
    internal class CampaignLevelPosModel : BasicItemModel
    {
        [SerializeField]
        private List<string> posList;
        private List<Vector3> vectorList;

        public override SGItemType ItemType
        {
            get
            {
                return SGItemType.CAMPAIGN_LEVEL_POS;
            }
        }

        /// <summary>
        /// Parses the strings lazily, because vectorList is not serialized and starts unset. An
        /// index outside posList throws. If posList is empty, the cache stays blank and is rebuilt
        /// on every call.
        /// </summary>
        public Vector3 GetPos(int index)
        {
            if (FFExtensions.IsBlank<Vector3>(this.vectorList))
            {
                this.InitVector();
            }
            return this.vectorList[index];
        }

        /// <summary>
        /// Splits each entry on ',' and uses the first two parts as x and y, with z fixed at 0. The
        /// invariant culture keeps '.' as the decimal separator on every device, so "12.5,-3" gives
        /// (12.5, -3, 0).
        /// </summary>
        private void InitVector()
        {
            this.vectorList = new List<Vector3>();
            int index = 0;
            while (index < this.posList.Count)
            {
                string[] xy = this.posList[index].Split(new char[] { ',' });
                this.vectorList.Add(new Vector3(Convert.ToSingle(Convert.ToDouble(xy[0], CultureInfo.InvariantCulture)), Convert.ToSingle(Convert.ToDouble(xy[1], CultureInfo.InvariantCulture)), 0f));
                index++;
            }
        }
    }
}
