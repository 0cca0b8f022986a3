/*
 * Base model for upgradable, producible items. Serialized fields hold a fixed produce time, a
 * maximum output count and a Lua formula string. GetProduceTime evaluates that formula for a given
 * level. Subclasses must supply ItemType and may override the produce-time and output accessors.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.Server.Enum;
using UnityEngine;

namespace Assets.Src.SG.M.MCommon.Produce.Domain
{
    [Serializable, SLua.CustomLuaClass]
    public abstract class UpgradeItemModel : Assets.Src.Core.Framework.Domain.BasicItemModel, ProductItem, Assets.Src.Core.Framework.Domain.ItemCore
    {
        [SerializeField]
        private string produceTimeFx;

        [SerializeField]
        private long produceTime;

        [SerializeField]
        private int maxProduceNum;

        public override abstract SGItemType ItemType
        {
            get;
        }

        public virtual long ProduceTime
        {
            get
            {
                return this.produceTime;
            }
        }

        public virtual int MaxOutput
        {
            get
            {
                return this.maxProduceNum;
            }
        }

        public virtual long GetProduceTime(int level)
        {
            var paras = new Dictionary<string, object>();
            paras["level"] = level;
            // The level is passed to the formula under the key "level". The serialized produceTime
            // is not consulted here, so ProduceTime and GetProduceTime(level) can return different
            // values.
            return LuaUtils.RunFxGetLong(this.produceTimeFx, paras, false);
        }
    }
}
