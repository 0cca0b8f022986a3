/*
 * Reassembles one framed message from bytes that arrive in chunks. Fill is called repeatedly with
 * incoming data. It first collects a fixed header of sign bytes, one option byte and a four-byte
 * body length, then collects exactly that many body bytes, and returns how many bytes of each
 * chunk it used. Once IsFillOK is true, Unpack deserializes the body with ProtoEx.
 */
using System;
using System.Linq;

using FF;
using FF.ProtoEx;

namespace Assets.Src.SG.System
{
    public class DataPackage : IDisposable
    {
        public static readonly byte[] DP_HEARD_SIGN = { 0x66, 0x75, 0x6E, 0x73 };
        public static readonly byte DP_HEARD_OPTION = 0x00;

        private int headIndex;
        /// <summary>
        /// Nine bytes: the four sign bytes, one option byte and a four-byte body length.
        /// </summary>
        private byte[] headBuffer = new byte[DP_HEARD_SIGN.Length + 1 + 4]; // DP_HEARD_OPTION | Content-Length

        private byte[] bodyBuffer;
        private int bodyIndex;

        private FillState state;

        private string sign;
        private byte option;
        private int bodySize;

        public int TotalSize { get { return headBuffer.Length + bodySize; } }
        public int BodySize { get { return bodySize; } }

        /// <summary>
        /// Returns the number of bytes taken from bytes starting at offset, and the caller advances
        /// offset by it. A finished package takes nothing more and returns 0.
        /// </summary>
        public int Fill(ArraySegment<byte> bytes, int offset)
        {
            if (bytes.Count - offset == 0) return 0;

            int result = 0;

            if (state == FillState.NONE)
            {
                var count = Math.Min(bytes.Count - offset, headBuffer.Length - headIndex);

                Buffer.BlockCopy(
                    bytes.Array, bytes.Offset + offset,
                    headBuffer, headIndex,
                    count);

                headIndex += count;
                result += count;

                if (headIndex == headBuffer.Length)
                {
                    ProcessHead();
                    bodyBuffer = new byte[0];
                    state = bodySize == 0 ? FillState.BODY_OK : FillState.HEAD_OK;
                }
            }

            // Returns here when the header used up the whole chunk; otherwise the rest of the same
            // chunk flows into the body below.
            if (result >= bytes.Count - offset)
            {
                return result;
            }

            if (state == FillState.HEAD_OK)
            {
                // Takes no more than the body still needs. With a 9-byte header, a 20-byte body
                // and a fresh 50-byte chunk, the call returns 29 and leaves 21 bytes unconsumed.
                var count = Math.Min(bytes.Count - offset - result, bodySize - bodyIndex);

                EnsureBodyCapacity(bodyIndex + count);

                Buffer.BlockCopy(
                    bytes.Array, bytes.Offset + offset + result,
                    bodyBuffer, bodyIndex,
                    count);

                bodyIndex += count;
                result += count;

                if (bodyIndex == bodySize)
                {
                    state = FillState.BODY_OK;
                }
            }

            return result;
        }

        private void EnsureBodyCapacity(int required)
        {
            if (bodyBuffer.Length >= required) return;

            // Grows to the larger of the required size and double the current size, but never
            // above bodySize. For a 100-byte body filled in chunks of 30, 20 and 50, the capacity
            // goes 30, 60, 100, so a full buffer is exactly bodySize long.
            var capacity = Math.Max(required, (int)Math.Min((long)bodyBuffer.Length * 2, bodySize));
            Array.Resize(ref bodyBuffer, capacity);
        }

        public bool IsFillOK()
        {
            return state == FillState.BODY_OK;
        }

        public void Unpack<T>(ref T result)
        {
            ProtoEx.Deserialize(bodyBuffer, 0, out result);
        }

        public string Sign { get { return sign; } }

        public byte Option { get { return option; } }

        enum FillState
        {
            NONE,
            HEAD_OK,
            BODY_OK,
        }

        private void ProcessHead()
        {
            int index = 0;

            // Sign holds BitConverter's hyphen-separated hex text of the sign bytes, not the raw
            // bytes.
            sign = BitConverter.ToString(
                headBuffer, index, DP_HEARD_SIGN.Length);
            index = DP_HEARD_SIGN.Length;

            option = headBuffer[index];
            index++;

            // The length is big-endian in the header, so on little-endian hosts it is reversed in
            // place before BitConverter reads it.
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(headBuffer, index, 4);
            }

            bodySize = BitConverter.ToInt32(headBuffer, index);
            if (bodySize < 0)
            {
                throw new FormatException("Invalid body size: " + bodySize);
            }
        }

        public void Dispose()
        {
            sign = null;
            headBuffer = null;
            bodyBuffer = null;
        }
    }

} //* namespace Assets.Src.SG.System
