/*
 * Holds one pending delivery record from the SDK: an identifying key and its string parameters,
 * both read-only after construction.
 */
using System;
using System.Collections.Generic;

namespace Assets.Src.Core.External
{
    /// <summary>
    /// 发货信息
    /// </summary>
    public class DeliveryInfo
    {
        // 发货记录唯一标识
        private String mKey;

        // 键值参数
        private IDictionary<String, String> mParams;

        public DeliveryInfo(String key, IDictionary<String, String> @params)
        {
            mKey = key;
            // A null map becomes an empty dictionary, so Params is never null; a non-null map is
            // stored by reference, not copied.
            mParams = @params ?? new Dictionary<String, String>();
        }

        /// <summary>
        /// 发货记录唯一标识
        /// </summary>
        public String Key
        {
            get { return mKey; }
        }

        /// <summary>
        /// 键值参数
        /// </summary>
        public IDictionary<String, String> Params
        {
            get { return mParams; }
        }
    }
}
