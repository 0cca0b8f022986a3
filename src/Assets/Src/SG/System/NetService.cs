/*
 * Keeps one TCP connection to the server and moves messages between it and the game loop. Connect
 * resolves the host and connects inside a job. Once connected, a receive loop on socket threads
 * decodes bytes into a shared list. MainLoop, run on every Unity update, cycles through delivering
 * received messages as onNetMessage events, starting the next queued send, and checking whether
 * the link should be dropped. Sends go out one at a time, and each caller gets a SendSignal that
 * finishes when its send completes or fails. Start must run before Connect, since it creates the
 * socket argument objects both loops use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FF.IOC.Injection;
using FF.Worker;
using FF.Worker.Yield;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Net;
using UnityEngine;
using FF.Common;
using FF.Unity.Worker;
using Assets.Src.Core.Common;


namespace Assets.Src.SG.System
{
    class NetService : Service
    {
        public NetService()
        {
        }


        /// <summary>
        /// 是否已经连接上服务端
        /// </summary>
        public bool Connected
        {
            get
            {
                return mConnected;
            }
        }

        public bool CheckEnabled
        {
            get
            {
                return mCheckEnabled;
            }
            set
            {
                mCheckEnabled = value;
            }
        }

        public AsyncFeedback Connect(string host, int port)
        {
            // Only one connection attempt or live connection is allowed; a second call throws
            // instead of waiting.
            if (mConnected || mConnecting)
            {
                throw new Exception("不能重复链接");
            }

            mConnecting = true;

            AsyncFeedbackImpl retFeedback = new AsyncFeedbackImpl();

            #region 检查网络状态
            // When the device reports no network, the feedback fails at once with a null error and
            // no socket is created.
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                DoConnect(host, port, retFeedback).RunAsJob();
            }
            else
            {
                retFeedback.Error(null); // 目前网络不可达
                mConnecting = false;
            }
            #endregion

            return retFeedback;
        }

        IEnumerator<Yieldable> DoConnect(string host, int port, AsyncFeedbackImpl result)
        {
            #region 解析服务器地址
            IPAddress[] addrs;
            try
            {
                // Dns.GetHostAddresses runs synchronously inside the job; a resolve failure ends
                // the attempt and clears mConnecting so that Connect can be called again.
                addrs = Dns.GetHostAddresses(host);
            }
            catch (Exception ex)
            {
                this.Error(ex);
                result.Error(null);
                mConnecting = false;
                yield break;
            }
            #endregion
            
            // Only the first resolved address is tried, and its family decides whether an IPv4 or
            // IPv6 socket is created.
            mSocket = new Socket(addrs[0].AddressFamily,
                                 
                                 SocketType.Stream,
                                 ProtocolType.Tcp);
            { // 设置socket数据接收上限
                mSocket.ReceiveBufferSize = 1024 * 1024;
            }
            var connectResult = new AsyncResultImpl<Socket>(mSocket);
            
            // The callback runs on a socket thread and only records the outcome in connectResult;
            // the job continues after the yield below once that result is set.
            mSocket.BeginConnect(addrs[0], port, ar =>
            {
                try
                {
                    mSocket.EndConnect(ar);
                    connectResult.Succeed();
                }
                catch (Exception ex)
                {
                    connectResult.Error(ErrorMsg.ForException(ex));
                }
            }, null);
            
            yield return connectResult;

            if (connectResult.I.Successful)
            {
                // Codec state is reset before receiving starts, so leftovers from an earlier
                // connection are not decoded with the new stream; mReceiveBroken is cleared so the
                // main loop does not drop the fresh link.
                mDecoder.Reset();
                mEncoder.Reset();
                result.Succeed();

                mConnected = true;
                mReceiveBroken = false;

                StartReceive();

                this.Info("连接成功.");

                mSEG.onNetStateChanged.Trigger(this);
            }
            else
            {
                ErrorMsg errorMsg = connectResult.I.ErrorMsg;
                this.Error(errorMsg.Msg);

                // A failed attempt closes and forgets the socket, leaving the service ready for
                // another Connect.
                mSocket.Close();
                mSocket = null;
                result.Error(null);
            }

            // Reached after either connect outcome, so mConnecting is cleared when the job ends.
            mConnecting = false;
        }


        public void Disconnect(string desc)
        {
            // Does nothing when not connected, so repeated calls and calls during a connect
            // attempt have no effect.
            if (mConnected)
            {
                try
                {
                    // Shutdown can throw if the peer has already gone; that exception is ignored
                    // so that Close still runs.
                    mSocket.Shutdown(SocketShutdown.Both);
                }
                catch (Exception)
                {
                }

                mSocket.Close();
                mSocket = null;

                mDecoder.Reset();
                mEncoder.Reset();

                mConnected = false;

                this.Debug("断开网络! -- {0}", desc);

                mSEG.onNetStateChanged.Trigger(this);
            }
        }

        /// <summary>
        /// 发送一个消息(异步)
        /// </summary>
        public SendSignal Send(object message)
        {
            // The message is only queued here; MainLoop later hands it to StartSend, and the
            // returned signal finishes after the actual send.
            SendSignal ret = new SendSignal(message);
            mSendQueue.Enqueue(ret);

            return ret;
        }

        private Socket mSocket;

        /// <summary>
        /// 是否已经连接
        /// <para>此属性被设置后，会触发网络状态变化事件</para>
        /// </summary>
        private volatile bool mConnected;

        /// <summary>
        /// 是否正在连接
        /// </summary>
        private volatile bool mConnecting;

        private bool mCheckEnabled;

        [Inject(false)]
        private NetEncoder mEncoder;

        [Inject(false)]
        private NetDecoder mDecoder;

        [Inject(false)]
        private SystemEventGroup mSEG;

        private SocketAsyncEventArgs mReceiveArgs;

        private SocketAsyncEventArgs mSendArgs;

        /// <summary>
        /// True from the moment CheckSend dequeues a message until its send completes or fails,
        /// which keeps at most one send in flight.
        /// </summary>
        private volatile bool mSending;

        /// <summary>
        /// 接收是否已中断(服务端关闭连接或接收出错)，由主循环断开连接
        /// </summary>
        private volatile bool mReceiveBroken;

        /// <summary>
        /// Selects which of the three MainLoop steps runs next: 0 is receive, 1 is send, 2 is the
        /// link check.
        /// </summary>
        private int mLoopState;


        /// <summary>
        /// Completion handle for one queued send. The service reports the result through
        /// SendSignal_Inner, waiting jobs poll Finished, and Error means something only once
        /// Finished is true. Cancel does nothing, and the &amp; and | operators build WaitAll and
        /// WaitOne over two handles.
        /// </summary>
        internal class SendSignal : Yieldable, Assets.Src.SG.System.NetService.SendSignal_Inner, Cancelable
        {
            private bool mFinished;

            private object mMessage;
            
            private bool mError;

            public SendSignal(object message)
            {
                mMessage = message;
            }

            public bool Error
            {
                get
                {
                    return mError;
                }
            }

            object Assets.Src.SG.System.NetService.SendSignal_Inner.Message
            {
                get
                {
                    return mMessage;
                }
            }

            bool Cancelable.Canceled
            {
                get
                {
                    return false;
                }
            }

            bool Yieldable.Finished
            {
                get
                {
                    return this.mFinished;
                }
            }

            bool Yieldable.FinishJob
            {
                get
                {
                    return false;
                }
            }

            void Cancelable.Cancel()
            {
            }

            void Yieldable.OnFrame(FF.Worker.Job job, FF.Worker.Worker worker)
            {
            }

            void Yieldable.OnYield(FF.Worker.Job job, FF.Worker.Worker worker)
            {
            }

            void Assets.Src.SG.System.NetService.SendSignal_Inner.OK()
            {
                mFinished = true;
            }

            void Assets.Src.SG.System.NetService.SendSignal_Inner.Error()
            {
                mFinished = true;
                mError = true;
            }

            public static WaitAll operator &(SendSignal a, SendSignal b)
            {
                return Jobs.WaitAll(a, b);
            }

            public static WaitOne operator |(SendSignal a, SendSignal b)
            {
                return Jobs.WaitOne(a, b);
            }

            public static WaitAll operator & (SendSignal a, Yieldable b)
            {
                return Jobs.WaitAll(a, b);
            }

            public static WaitOne operator | (SendSignal a, Yieldable b)
            {
                return Jobs.WaitOne(a, b);
            }
        }

        private Queue<SendSignal_Inner> mSendQueue = new Queue<SendSignal_Inner>();

        /// <summary>
        /// Half-megabyte buffer that every receive writes into; decoding finishes before the next
        /// receive is started, so the buffer is not overwritten while still being read.
        /// </summary>
        private byte[] mBuff4Receive = new byte[1024 * 1024 / 2];

        /// <summary>
        /// Decoded messages shared between the receive thread, which adds to it under lock, and
        /// MainLoop, which drains it.
        /// </summary>
        private List<object> mReceivedObjects = new List<object>();

        IEnumerator<Yieldable> Service.Start()
        {
            // Both argument objects share OnIOCompleted, which tells a receive from a send by
            // LastOperation.
            mReceiveArgs = new SocketAsyncEventArgs();
            mReceiveArgs.SetBuffer(mBuff4Receive, 0, mBuff4Receive.Length);
            mReceiveArgs.Completed += OnIOCompleted;

            mSendArgs = new SocketAsyncEventArgs();
            mSendArgs.Completed += OnIOCompleted;

            #region 启动网络主循环
            // From here on, MainLoop runs on every Unity update, but it does nothing until a
            // connection exists.
            UnityUpdater.Ins.AddOnUpdate(MainLoop);
            #endregion

            yield break;
        }

        void Service.Stop()
        {
            #region 停止网络主循环
            UnityUpdater.Ins.RemoveOnUpdate(MainLoop);
            #endregion

            mReceiveArgs.Dispose();
            mReceiveArgs = null;

            mSendArgs.Dispose();
            mSendArgs = null;

            Disconnect("关闭服务");
            // Queued messages are dropped on stop, and their signals are never finished.
            mSendQueue.Clear();
        }

        private void StartSend(SendSignal_Inner obj2Send)
        {
            try
            {
                // Runs on a pool thread; the encoded chunks are sent as one buffer list through
                // the shared mSendArgs.
                BytesList toSend = new BytesList();
                mEncoder.Encode(obj2Send.Message, toSend);

                mSendArgs.BufferList = toSend;
                mSendArgs.UserToken = obj2Send;

                bool pending = mSocket.SendAsync(mSendArgs);

                // SendAsync returning false means it completed synchronously and Completed will
                // not be raised, so the result is processed here.
                if (!pending)
                {
                    ProcessSend(mSendArgs);
                }
            }
            catch (Exception ex)
            {
                // Encoding or send failures fail the signal and release mSending so the next
                // queued message can go out.
                this.Error(ex);
                obj2Send.Error();
                mSending = false;
            }
        }


        private void ProcessSend(SocketAsyncEventArgs e)
        {
            SendSignal_Inner signal = e.UserToken as SendSignal_Inner;

            if (e.SocketError == SocketError.Success)
            {
                signal.OK();
            }
            else
            {
                signal.Error();

                this.Error("发送时出现网络异常!! ->> {0}", e.SocketError.GetName());
            }

            // Clearing mSending lets the next send step of MainLoop dequeue another message.
            mSending = false;
        }


        private void StartReceive()
        {
            try
            {
                bool pending = mSocket.ReceiveAsync(mReceiveArgs);

                if (!pending)
                {
                    // A receive that completed synchronously raises no Completed event, so it is
                    // processed on a pool thread instead of inline.
                    GameThreadPool.Run<SocketAsyncEventArgs>(ProcessReceive, mReceiveArgs);
                }
            }
            catch (Exception ex)
            {
                this.Error(ex);
            }
        }

        private void ProcessReceive(SocketAsyncEventArgs e)
        {
            // Zero bytes with success means the server closed the connection; that case and any
            // socket error mark the receive as broken, and the main loop performs the disconnect.
            if (e.SocketError == SocketError.Success && e.BytesTransferred > 0)
            {
                this.Debug("接收到了 {0} 字节数据", e.BytesTransferred);

                ArraySegment<byte> seg = new ArraySegment<byte>(mBuff4Receive, 0, e.BytesTransferred);

                // Holding the list lock while decoding keeps MainLoop from draining a half-updated
                // list.
                lock (mReceivedObjects)
                {
                    mDecoder.Decode(seg, mReceivedObjects);
                }

                // The next receive is armed only after the data is decoded, so receives never
                // overlap.
                StartReceive();
            }
            else
            {
                this.Error("接收时出现网络异常!! ->> {0}", e.SocketError.GetName());
                mReceiveBroken = true;
            }
        }

        private void OnIOCompleted(object sender, SocketAsyncEventArgs e)
        {            
            // determine which type of operation just completed and call the associated handler
            switch (e.LastOperation)
            {
                case SocketAsyncOperation.Receive:
                    ProcessReceive(e);
                    break;

                case SocketAsyncOperation.Send:
                    ProcessSend(e);
                    break;

                default:
                    throw new ArgumentException("The last operation completed on the socket was not a receive or send");
            }
        }

        private void MainLoop()
        {
            if (!mConnected)
            {
                return;
            }

            // Each update runs one of three steps in turn, so each step runs every third frame:
            // e.g. frames 1, 2 and 3 do receive, send and check, and frame 4 receives again.
            if (mLoopState == 0)
            {
                // 取出已经接收到的包
                CheckReceive();
                mLoopState = 1;

            }
            else if (mLoopState == 1)
            {
                // 检查是否可以发送数据
                CheckSend();
                mLoopState = 2;
            }
            else if (mLoopState == 2)
            {
                // 检查链接状态及网络监测
                CheckNetReachability();
                mLoopState = 0;
            }
        }

        private void CheckReceive()
        {
            // TryEnter never blocks the game thread; if a receive is decoding at that moment,
            // delivery waits until the next receive step.
            if (Monitor.TryEnter(mReceivedObjects))
            {
                try
                {
                    for (int i = 0; i < mReceivedObjects.Count; i++)
                    {
                        mSEG.onNetMessage.Trigger(this, mReceivedObjects[i]);
                    }

                    // The list is cleared only after every handler has run, so each message is
                    // delivered once.
                    mReceivedObjects.Clear();
                }
                finally
                {
                    Monitor.Exit(mReceivedObjects);
                }
            }
        }

        private void CheckSend()
        {
            // Only one message is dequeued per send step, and only when the previous send has
            // finished.
            if (!mSending && mSendQueue.Count > 0)
            {
                mSending = true;
                GameThreadPool.Run<SendSignal_Inner>(StartSend, mSendQueue.Dequeue());
            }
        }

        private void CheckNetReachability()
        {
            // A broken receive found by the socket thread is turned into a disconnect here, on the
            // game thread.
            if (mReceiveBroken)
            {
                Disconnect("连接已断开");
            }

            #region 监测网络可达性
            NetworkReachability curr = Application.internetReachability;

            // The extra checks run only when CheckEnabled is set: a socket that is no longer
            // connected or a device without network both drop the link.
            if (mConnected && mCheckEnabled)
            {
                if (mLastReachability.IsNull())
                {
                    mLastReachability = curr;
                }

                if (!mSocket.Connected)
                {
                    Disconnect("连接已断开");
                }
                else if (curr == NetworkReachability.NotReachable)
                {
                    Disconnect("网络状态为不可达");
                }
            }

            mLastReachability = curr;
            #endregion
        }

        /// <summary>
        /// Last reachability seen by the check step; it is null until the first check.
        /// </summary>
        private NetworkReachability? mLastReachability;

        /// <summary>
        /// Internal side of SendSignal that the service uses to read the message and report the
        /// outcome.
        /// </summary>
        internal interface SendSignal_Inner
        {
            object Message
            {
                get;
            }

            void OK();

            void Error();
        }
    }
}
