/*
 * Queues requests to the game server, sends them one at a time over NetService and matches each
 * reply to the ServerResult handed back to the caller. Send and SendForSystem put results into the
 * normal or system queue. The Loop job sends from whichever queue CurrMode selects and records
 * each result by request ID in mSendedMap. OnNetMessage completes the matching result and
 * republishes every response on onResponse. Reload or restart cancels all outstanding results,
 * while ResetRequests requeues unanswered ones.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Service;
using FF.Worker;
using Yield = FF.Worker.Yield;
using FF.Common;
using FF.IOC.Injection;
using FF.ProtoEx;

namespace Assets.Src.SG.System
{
    public class ServerService : Service
    {
        internal interface ServerResult_Inner : Yieldable, Cancelable
        {
            void OnResponse(Response response);
            Request Request { get; }
            int RequestID { get; }
        }

        /// <summary>
        /// Handle a caller can yield on: it counts as finished once a response arrives or it is
        /// canceled, and converts to bool through Succeed, so a result can be tested directly in an
        /// if.
        /// </summary>
        public class ServerResult : ServerResult_Inner
        {
            private bool mFinished;
            private bool mCanceled;
            private bool mSucceed;
            private int mResultCode;
            private Request mRequest;
            private Response mResponse;
            private Action<ServerResult> mCallback;

            public ServerResult(Request request)
            {
                mRequest = request;
            }

            public int RequestID
            {
                get { return mRequest.ID; }
            }

            public bool Succeed
            {
                get { return mSucceed; }
            }

            public Request Request
            {
                get { return mRequest; }
            }

            public Response Response
            {
                get { return mResponse; }
            }

            public int ResultCode
            {
                get { return mResultCode; }
            }

            public bool Finished
            {
                get { return mFinished || mCanceled; }
            }

            public bool Canceled
            {
                get { return mCanceled; }
            }

            /// <summary>
            /// A canceled result reports finished and not succeeded with ResultCode -1, and any
            /// later response for it is ignored; the callback is not run on cancel.
            /// </summary>
            public void Cancel()
            {
                mSucceed = false;
                mResultCode = -1;
                mCanceled = true;
            }

            public void SetCallback(Action<ServerResult> callback)
            {
                mCallback = callback;
            }

            bool Cancelable.Canceled
            {
                get { return Canceled; }
            }

            bool Yieldable.Finished
            {
                get { return Finished; }
            }

            bool Yieldable.FinishJob
            {
                get { return false; }
            }

            void Cancelable.Cancel()
            {
                Cancel();
            }

            void Yieldable.OnFrame(Job job, Worker worker)
            {
            }

            void Yieldable.OnYield(Job job, Worker worker)
            {
            }


            /// <summary>
            /// The outcome is copied and the result marked finished before the callback runs, so
            /// the callback sees Succeed, ResultCode and Response already filled in.
            /// </summary>
            void ServerResult_Inner.OnResponse(Response response)
            {
                if (mCanceled) return;
                mResponse = response;
                mSucceed = response.Succeed;
                mResultCode = response.ResultCode;
                mFinished = true;
                if (mCallback.IsNotNull()) mCallback(this);
            }

            public static implicit operator Response(ServerResult self)
            {
                return self.mResponse;
            }

            public static implicit operator Request(ServerResult self)
            {
                return self.mRequest;
            }

            public static implicit operator bool(ServerResult self)
            {
                return self.Succeed;
            }

            /// <summary>
            /// These operators combine two results, or a result and another Yieldable, into
            /// Jobs.WaitAll or Jobs.WaitOne, so yield return a &amp; b waits until both have
            /// finished.
            /// </summary>
            public static Yield.WaitAll operator &(ServerResult a, ServerResult b)
            {
                return Jobs.WaitAll(a, b);
            }

            public static Yield.WaitOne operator |(ServerResult a, ServerResult b)
            {
                return Jobs.WaitOne(a, b);
            }

            public static Yield.WaitAll operator &(ServerResult a, Yieldable b)
            {
                return Jobs.WaitAll(a, b);
            }

            public static Yield.WaitOne operator |(ServerResult a, Yieldable b)
            {
                return Jobs.WaitOne(a, b);
            }
        }

        /// <summary>
        /// Stays -1 until a response arrives and is set back to -1 on reload or restart; relogin
        /// responses leave it unchanged.
        /// </summary>
        private int mLastResponseNumber = -1;

        private Queue<ServerResult_Inner> mNormalSendQueue = new Queue<ServerResult_Inner>();

        private Queue<ServerResult_Inner> mSystemSendQueue = new Queue<ServerResult_Inner>();

        /// <summary>
        /// Results already handed to NetService and still waiting for a reply, keyed by request ID;
        /// a second request with the same ID replaces the first entry.
        /// </summary>
        private Dictionary<int, ServerResult_Inner> mSendedMap = new Dictionary<int, ServerResult_Inner>();

        public enum Mode
        {
            NORMAL,
            SYSTEM,
        }

        [Inject] private CheckKeyCreater mCheckKeyCreater;
        [Inject] private NetService mNetService;
        [Inject] private SystemEventGroup mSEG;
        [Inject] private GamePlatform mPlatform;

        private Job mLoopJob;
        private string mOpenID;
        private string mOpenKey;
        private Mode mCurrMode;

        /// <summary>
        /// Chosen anew on every Loop run, so switching CurrMode to SYSTEM stops the normal queue
        /// from draining until it is switched back, without losing its contents.
        /// </summary>
        private Queue<ServerResult_Inner> SendQueue
        {
            get { return CurrMode == Mode.NORMAL ? mNormalSendQueue : mSystemSendQueue; }
        }

        public int LastResponseNumber
        {
            get { return mLastResponseNumber; }
        }

        public Mode CurrMode
        {
            get { return mCurrMode; }

            set { mCurrMode = value; }
        }

        public ServerResult Send(
            int protocol,
            IList<object> @params = null,
            int? requestID = null,
            bool preferential = false)
        {
            // Parameters are added in list order; a blank list sends the request without
            // parameters.
            var request = new Request(protocol, mCheckKeyCreater, requestID);
            if (@params.IsNotBlank())
            {
                foreach (var param in @params)
                {
                    request.AddParam(param);
                }
            }

            return Send(request, preferential);
        }

        /// <summary>
        /// Returns at once; the result finishes later, after Loop has sent the request and
        /// OnNetMessage sees a response with its ID.
        /// </summary>
        public ServerResult Send(Request request, bool preferential = false)
        {
            var result = new ServerResult(request);
            mNormalSendQueue.Enqueue(result);
            return result;
        }

        public ServerResult SendForSystem(
            int protocol,
            IList<object> @params = null,
            int? requestID = null,
            bool preferential = false)
        {
            var request = new Request(protocol, mCheckKeyCreater, requestID);
            if (@params.IsNotBlank())
            {
                foreach (var param in @params)
                {
                    request.AddParam(param);
                }
            }

            return SendForSystem(request, preferential);
        }

        public ServerResult SendForSystem(Request request, bool preferential = false)
        {
            var result = new ServerResult(request);
            mSystemSendQueue.Enqueue(result);
            return result;
        }

        /// <summary>
        /// Puts every unanswered, uncanceled sent result back at the front of the normal queue in
        /// ascending ID order, ahead of anything still waiting there; with IDs 7 and 5 outstanding
        /// and 8 queued, the new queue is 5, 7, 8. Results sent in system mode also land in the
        /// normal queue. The sent map is emptied, so they are tracked again when resent.
        /// </summary>
        public void ResetRequests()
        {
            var newQueue = new Queue<ServerResult_Inner>();
            mSendedMap.Values.Stream()
                .Filter(i => !i.Canceled)
                .Sort((a, b) => a.RequestID - b.RequestID)
                .ForEach(i => newQueue.Enqueue(i));
            mSendedMap.Clear();
            while (mNormalSendQueue.Count > 0)
            {
                newQueue.Enqueue(mNormalSendQueue.Dequeue());
            }

            mNormalSendQueue.Clear();
            mNormalSendQueue = newQueue;
        }

        /// <summary>
        /// Sends at most one request per run, then starts a fresh Loop job and stores it in
        /// mLoopJob so Stop can cancel the current one; with nothing queued it idles three frames
        /// before checking again.
        /// </summary>
        private IEnumerator<Yieldable> Loop()
        {
            if (SendQueue.Count > 0)
            {
                var result = SendQueue.Dequeue();
                mSEG.onRequest.Trigger(this, result.Request);
                // Recorded before waiting for the connection and before sending, so a reply can
                // always find its result, and a reset or cancel during the wait still reaches it.
                mSendedMap[result.RequestID] = result;
                if (!mNetService.Connected)
                {
                    yield return Jobs.Wait(() => mNetService.Connected);
                }

                this.Debug("发送Reqeust_开始 -> {0}", result.Request.Protocol);
                yield return mNetService.Send(result.Request);
                this.Debug("发送Reqeust_结束 -> {0}", result.Request.Protocol);
                yield return null;
            }
            else
            {
                yield return null;
                yield return null;
                yield return null;
            }

            mLoopJob = Loop().RunAsJob();
        }

        private void OnNetMessage(NetService ns, object message)
        {
            var response = (Response) message;
            if (response.Protocol != PlayerRemoteService.P_Relogin)
            {
                mLastResponseNumber = response.Number;
            }

            // Push responses are never matched to a request, and matched results are removed so
            // each completes once; every response is then passed on through onResponse.
            if (!response.Push && mSendedMap.TryGetValue(response.ID, out var result))
            {
                result.OnResponse(response);
                mSendedMap.Remove(response.ID);
            }

            mSEG.onResponse.Trigger(this, response);
        }

        /// <summary>
        /// Results in the current mode's queue and every sent result are canceled, so jobs yielding
        /// on them finish; then both queues and the map are emptied.
        /// </summary>
        private void CancelAllRequests()
        {
            SendQueue.Stream().ForEach(i => i.Cancel());
            mSendedMap.Values.Stream().ForEach(i => i.Cancel());
            mNormalSendQueue.Clear();
            mSystemSendQueue.Clear();
            mSendedMap.Clear();
        }

        private void OnReloadOrRestartGame()
        {
            mLastResponseNumber = -1;
            CancelAllRequests();
        }

        private void OnNetStateChanged()
        {
        }

        IEnumerator<Yieldable> Service.Start()
        {
            MessageMapping.RegistType(typeof(Request), null);
            MessageMapping.RegistType(typeof(Response), null);
            // DTO types are registered between Transfer and TransferEnd, on the worker named
            // ASSISTANT, before the send loop starts.
            yield return Jobs.Transfer("ASSISTANT");
            foreach (var type in DTOOutline.GetDTOTypes())
            {
                MessageMapping.RegistType(type, null);
            }

            yield return Jobs.TransferEnd();
            mLoopJob = Loop().RunAsJob();
            mSEG.onNetStateChanged.AddHandler(OnNetStateChanged);
            mSEG.onNetMessage.AddHandler(OnNetMessage);
            mSEG.onReloadGame.AddHandler(OnReloadOrRestartGame);
            mSEG.onRestartGame.AddHandler(OnReloadOrRestartGame);
        }

        void Service.Stop()
        {
            // The queues and map are cleared without canceling the results they hold.
            mLoopJob.Cancel();
            mLoopJob = null;
            mNormalSendQueue.Clear();
            mSystemSendQueue.Clear();
            mSendedMap.Clear();
            mSEG.onNetStateChanged.RemoveHandler(OnNetStateChanged);
            mSEG.onNetMessage.RemoveHandler(OnNetMessage);
            mSEG.onReloadGame.RemoveHandler(OnReloadOrRestartGame);
            mSEG.onRestartGame.RemoveHandler(OnReloadOrRestartGame);
        }
    }
}
