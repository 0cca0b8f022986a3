/*
 * A serializable award entry whose amount is either the fixed number or the result of a Lua
 * formula string. The formula is run with the caller's extra parameters plus the item under the
 * name "self".
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using UnityEngine;

namespace Assets.Src.Core.Framework.Domain
{
    /// <summary>
    /// 奖励
    /// </summary>
    [Serializable]
    public class AwardModel
    {
        const string LUA_PNAME_SELF = "self";

        [SerializeField]
        int itemID;
        [SerializeField]
        string alias;
        [SerializeField]
        long num;
        [SerializeField]
        string numFx;
        [SerializeField]
        bool numFxEncoded;

        public int ItemID { get { return itemID; } }

        public string Alias { get { return alias; } }
        public long CountNumber(ItemCore self, IDictionary<string, object> extParams = null)
        {
            // An empty or blank formula means the stored number is returned and no Lua runs.
            if (numFx.IsBlank()) { return this.num; }

            // The parameters are copied into a new dictionary, so the caller's dictionary is not
            // changed.
            var extPs = new Dictionary<string, object>();
            if (extParams.IsNotBlank()) { foreach (var keyValuePair in extParams) { extPs.Add(keyValuePair.Key, keyValuePair.Value); } }
            // If extParams already contains a "self" key, Dictionary.Add throws ArgumentException
            // here.
            extPs.Add(LUA_PNAME_SELF, self);
            return LuaUtils.RunFxGetLong(numFx, extPs, numFxEncoded);
        }
    }
}
