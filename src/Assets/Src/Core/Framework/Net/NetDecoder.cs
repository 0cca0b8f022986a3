using FF.Common;
using System;
using System.Collections.Generic;

namespace Assets.Src.Core.Framework.Net
{
    /// <summary>
    /// 网络解码器接口
    /// 可以将从网络收到都字节流数据转化成指定协议的对象
    /// </summary>
    internal interface NetDecoder
    {
        /// <summary>
        /// 解码器重置
        /// </summary>
        void Reset();

        /// <summary>
        /// 将从网络传输来的消息片段解码
        /// </summary>
        /// <param name="data"></param>
        /// <param name="messages"></param>
        void Decode(ArraySegment<byte> data, List<object> messages);
    }
}
