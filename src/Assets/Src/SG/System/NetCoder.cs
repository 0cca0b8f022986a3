/*
 * Turns outgoing Request objects into framed bytes and incoming bytes back into Response objects.
 * Encode writes a 9-byte header followed by the serialized request: the sign bytes, an option
 * byte, and the body size in bytes 5 to 8. Decode feeds received bytes into a DataPackage that may
 * span several Decode calls. Each completed package is unpacked into a Response and appended to
 * the caller's list. The decoder keeps the partial package between calls, and its Reset discards
 * it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using FF.Event;
using FF.ProtoEx;
using Assets.Src.Core.Framework.Net;
using FF.Common;


namespace Assets.Src.SG.System
{
	/// <summary>
	/// 网络编解码类
	/// 	<para>负责处理数据的编解码工作</para>
	/// </summary>
    class NetCoder : NetEncoder, NetDecoder
    {
		/// <summary>
		/// 当前正在处理的包
		/// </summary>
		private DataPackage currPackage;

        public NetCoder()
		{
		}
		
		/// <summary>
		/// 当收到响应后的回调
		/// </summary>
		public Event<NetCoder, Response> OnResponse
		{
			get
            {
                return mOnResponse;
            }
		}

		void NetEncoder.Reset()
		{
		}

        /// <summary>
        /// Drops any half-filled package so bytes from an earlier stream are not joined with the
        /// next one.
        /// </summary>
        void NetDecoder.Reset()
        {
            if (currPackage.IsNotNull())
            {
                currPackage.Dispose();
                currPackage = null;
            }
        }

        void NetEncoder.Encode(object obj, BytesList output)
        {
            Request req = (Request)obj;

            // OnSend stamps the send times and the check key, so it must run before the request is
            // serialized.
            req.OnSend();

            // The size bytes of the header are left zero here and are filled in once serialization
            // reports the body length.
            byte[] headData = new byte[9];
            Buffer.BlockCopy(DataPackage.DP_HEARD_SIGN, 0, headData, 0, DataPackage.DP_HEARD_SIGN.Length);
            headData[DataPackage.DP_HEARD_SIGN.Length] = DataPackage.DP_HEARD_OPTION;
            output.Add(headData, 0, headData.Length);

            // The 1 MB buffer field is handed to the serializer along with output; the returned
            // count is taken as the body length.
            int bodySize = ProtoEx.Serialize<Request>(req, buffer, 0, ref output);
            UpdateBodySize(headData, bodySize);
        }

        private byte[] buffer = new byte[1024 * 1024];
        void NetDecoder.Decode(ArraySegment<byte> data, List<object> messages)
        {
            int idx = 0;
            // Fill returns how many bytes it consumed, so one segment may complete several
            // packages; a package still incomplete at the end stays in currPackage for the next
            // call.
            while (idx < data.Count)
            {
                if (currPackage == null)
                {
                    currPackage = new DataPackage();
                }

                idx += currPackage.Fill(data, idx);


                if (currPackage.IsFillOK())
                {
                    try
                    {
                        // 响应包
                        watch.Reset();
                        watch.Start();

                        Response response = new Response();

                        currPackage.Unpack(ref response);

                        watch.Stop();

                        messages.Add(response);
                    }
                    catch (Exception ex)
                    {
                        // A package that fails to unpack is logged and skipped, and decoding
                        // continues with the next bytes in the segment.
                        this.Error("Unpack fail-->>" + ex.Message);
                        this.Error(ex);
                    }
                    finally
                    {
                        // Whether or not unpacking worked, the package is released so the next
                        // bytes start a new one.
                        currPackage.Dispose();
                        currPackage = null;
                    }
                }
            }
        }

        private Stopwatch watch = new Stopwatch();

		/// <summary>
		/// 更新相应包的BodySize
		/// </summary>
		private void UpdateBodySize(byte[] headData, int size)
		{
			// BitConverter yields machine byte order; reversing on little-endian machines gives
			// big-endian, e.g. size 300 becomes 00 00 01 2C in bytes 5 to 8.
			byte[] bodySizeBytes = BitConverter.GetBytes(size);

            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bodySizeBytes);
            }


			Buffer.BlockCopy(bodySizeBytes, 0, headData, 5, 4);
		}

        private void PrintRequestDebug(Request req, int bodySize, int totalSize)
        {
            this.Debug("编码OK: -> protocol:{0}, size:{1}/{2}", req.Protocol, bodySize, totalSize);
        }

        private void PrintResponseDebug(DataPackage dp, Response res)
        {
            string bodyName = String.Empty;

            if (res.Body.IsNotNull())
            {
                bodyName = res.Body.GetType().Name;
            }

            // Push responses are logged without protocol and result code, while replies include
            // both.
            if (res.Push)
            {
                this.Debug("解码OK:{0} -> bt:{1}, size:{2}/{3}, n:{4}", 
                           "push".FormatGreen(),
                           bodyName.FormatGreen(),
                           currPackage.BodySize,
                           currPackage.TotalSize,
                           res.Number.ToString().FormatColor(UnityEngine.Color.blue));
            }
            else
            {
                this.Debug("解码OK:{0} -> protocol:{1}, code:{2}, bt:{3}, size:{4}/{5}, n:{6}", 
                           "return".FormatGreen(),
                           res.Protocol,
                           res.ResultCode,
                           bodyName.FormatGreen(),
                           currPackage.BodySize,
                           currPackage.TotalSize,
                           res.Number.ToString().FormatColor(UnityEngine.Color.blue));
            }

        }
		private FF.Event.Event<NetCoder, Response> mOnResponse = new FF.Event.Event<NetCoder, Response>();
    }		
}
