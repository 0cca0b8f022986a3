/*
 * Serialized definition of one consumption demand, with optional Lua formulas for computing values
 * and choosing the supplying item. Each of the three formula fields (currFx, fx, itemFx) has a
 * flag, passed to LuaUtils, telling whether its text is encoded. The three methods that run
 * formulas each build a fresh argument dictionary: caller-supplied extra parameters first, then
 * the fixed names item and self, plus currValue for the expected value.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using lua = SLua;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Common;
using UnityEngine.Assertions;

namespace Assets.Src.Core.Framework.Domain {
    // 消耗需求定义
    [Serializable]
    public class DemandModel {
        /// <summary>
        /// Fixed argument names the Lua formulas see. They are added after the extra parameters
        /// with Dictionary.Add, so an extra parameter using one of these names makes the call
        /// throw.
        /// </summary>
        private const string LUA_PNAME_CURRVALUE = "currValue";
        private const string LUA_PNAME_ITEM = "item";
        private const string LUA_PNAME_SELF = "self";

        [SerializeField]
        private int itemID;
        [SerializeField]
        private string alias;
        [SerializeField]
        private string demandType;
        [SerializeField]
        private string itemFx;
        [SerializeField]
        private bool itemFxEncoded;
        [SerializeField]
        private string currFx;
        [SerializeField]
        private bool currFxEncoded;
        [SerializeField]
        private string fx;
        [SerializeField]
        private bool fxEncoded;

        // property ------------------------------------------------------
        public int ItemID {
            get { return itemID; }
        }

        public string Alias {
            get { return alias; }
        }

        // 返回一个非零值标识已经确定了资源对象（资源ID或者资源别名（可能是对象池里存在的资源）），否则须根据需求类型计算得到，然后再调用SupplyItem
        public bool AssignedItem {
            // For example, itemID 0 with a non-blank alias still counts as assigned, while a
            // negative ID with a blank alias does not.
            get { return ItemID > 0 || alias.IsNotBlank(); }
        }

        /// 计算需求的当前计量值
        public long CountCurrValue(Item item, ItemCore self, IDictionary<string, object> extParams = null) {
            // 没有自定义计算函数
            if (currFx.IsBlank())
                return item.GetDemandValue(DemandType);

            // 如果有自定义计算函数
            var args = new Dictionary<string, object>();
            // Reached only when currFx has text; without it the value comes straight from the item
            // and extParams are ignored. A null or empty extParams is skipped.
            if (extParams.IsNotBlank<KeyValuePair<string, object>>())
                // 先加入外部扩展参数
                foreach (var ext in extParams)
                    args.Add(ext.Key, ext.Value);
            // 加入内部默认参数
            args.Add(LUA_PNAME_ITEM, item);
            args.Add(LUA_PNAME_SELF, self);
            // 计算
            return LuaUtils.RunFxGetLong(currFx, args, currFxEncoded);
        }

        /// 预算出需求的新的计量值
        public long CountExpectValue(long currValue, Item item, ItemCore self, IDictionary<string, object> extParams = null) {
            // Unlike CountCurrValue there is no blank check here, so fx is always handed to Lua.
            var args = new Dictionary<string, object>();
            // 先加入外部扩展参数
            if (extParams.IsNotBlank<KeyValuePair<string, object>>())
                foreach (var ext in extParams)
                    args.Add(ext.Key, ext.Value);
            // 加入内部默认参数
            args.Add(LUA_PNAME_CURRVALUE, currValue);
            //用这个参数，则无需设计数据存储结构，表现层计算之后，再传过来，而不用服务器将计算好的结果存起来，传回来，以免使得数据结构变得越来越复杂
            //不过假如后面表现和服务器计算公式变得有区别，则需要考虑设计双数据结构
            args.Add(LUA_PNAME_ITEM, item);
            args.Add(LUA_PNAME_SELF, self);
            // 计算
            return LuaUtils.RunFxGetLong(fx, args, fxEncoded);
        }

        /// 在需求不能直接定位提供具体资源时，使用提供资源对象的方法
        public Item SupplyItem(Item item, ItemCore self, IDictionary<string, object> extParams = null) {
            // With no itemFx the caller's item is returned unchanged, making SupplyItem a
            // pass-through by default.
            if (itemFx.IsBlank()) return item;
            
            var args = new Dictionary<string, object>();
            // 先加入外部扩展参数
            if (extParams.IsNotBlank<KeyValuePair<string, object>>())
                foreach (var ext in extParams)
                    args.Add(ext.Key, ext.Value);
            // 加入内部默认参数
            args.Add(LUA_PNAME_ITEM, item);
            args.Add(LUA_PNAME_SELF, self);
            // 提供资源
            return LuaUtils.RunFx<Item>(itemFx, args, itemFxEncoded);
        }

        public SGDemandType DemandType {
            // Parsed from the demandType string on every read rather than cached.
            get { return demandType.ToEnum<SGDemandType>(); }
        }
    }
}
