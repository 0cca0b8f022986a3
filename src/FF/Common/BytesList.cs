/*
 * List of byte array segments that can serve as a socket send buffer list; TotalCount sums the
 * segment lengths, and ToArray copies every segment in order into one new array.
 */
using System;
using System.Collections.Generic;

namespace FF.Common
{
    /// <summary>
    /// 字节片段列表，可直接作为 SocketAsyncEventArgs.BufferList 发送
    /// </summary>
    public class BytesList : List<ArraySegment<byte>>
    {
        /// <summary>
        /// 加入一个片段（引用传入的数组，不复制）
        /// </summary>
        public void Add(byte[] bytes, int offset, int count)
        {
            Add(new ArraySegment<byte>(bytes, offset, count));
        }

        /// <summary>
        /// 所有片段的字节总数
        /// </summary>
        public int TotalCount
        {
            get
            {
                int total = 0;
                foreach (ArraySegment<byte> seg in this)
                {
                    total += seg.Count;
                }
                return total;
            }
        }

        /// <summary>
        /// 合并成一个数组
        /// </summary>
        public byte[] ToArray()
        {
            // Example: segments of 3 and 5 bytes give an 8-byte array, with the second segment
            // starting at index 3; an empty list gives an empty array.
            byte[] result = new byte[TotalCount];
            int pos = 0;
            foreach (ArraySegment<byte> seg in this)
            {
                Buffer.BlockCopy(seg.Array, seg.Offset, result, pos, seg.Count);
                pos += seg.Count;
            }
            return result;
        }
    }
}
