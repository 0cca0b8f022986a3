using FF.Common;

namespace Assets.Src.Core.Framework.Net
{

    /// <summary>
    /// 网络编码器接口
    /// 可以用于将指定协议的对象转化成字节流数据
    /// </summary>
    internal interface NetEncoder
    {
        /// <summary>
        /// 重置编码器
        /// </summary>
        void Reset();

        /// <summary>
        /// 将一个传递给服务器的协议对象编码成字节
        /// </summary>
        void Encode(object obj, BytesList output);
    }
}
