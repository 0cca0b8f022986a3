/*
 * Adapts a UnityWebRequestAsyncOperation to the worker's Yieldable interface, so a job waits until
 * the operation is done and runs the registered per-frame actions in the meantime. With IsSucceed
 * set, a finished request that errored or did not return HTTP 200 makes FinishJob true, which ends
 * the waiting job, and a warning is logged once. The extension methods let a caller start from the
 * operation and chain OnFrame and IsSucceed on the same wrapper.
 */
using System;
using System.Collections.Generic;
using FF.Worker;
using UnityEngine.Networking;

namespace Assets.Src.SG.System
{
    /// <summary>
    /// 等待一个 UnityWebRequest 完成；等待期间每帧调用登记的动作
    /// <para>要求成功时(IsSucceed)，请求失败会记下原因并结束正在等待的作业</para>
    /// </summary>
    class WebRequestYieldable : Yieldable
    {
        private readonly UnityWebRequestAsyncOperation mOperation;

        private readonly List<Action<UnityWebRequest>> mOnFrameActions = new List<Action<UnityWebRequest>>();

        private bool mRequireSucceed;

        private bool mFailLogged;

        public WebRequestYieldable(UnityWebRequestAsyncOperation operation)
        {
            mOperation = operation;
        }

        public UnityWebRequest Request
        {
            get { return mOperation.webRequest; }
        }

        public bool Failed
        {
            get
            {
                UnityWebRequest request = Request;
                // Any status other than 200 counts as failure, so a 204 or a 304 also fails.
                // Before the operation is done this is always false.
                return mOperation.isDone && (request.isError || request.responseCode != 200);
            }
        }

        /// <summary>
        /// 等待期间每帧调用 action
        /// </summary>
        public WebRequestYieldable OnFrame(Action<UnityWebRequest> action)
        {
            mOnFrameActions.Add(action);
            return this;
        }

        /// <summary>
        /// 要求请求成功: 失败时结束正在等待的作业
        /// </summary>
        public WebRequestYieldable IsSucceed()
        {
            mRequireSucceed = true;
            return this;
        }

        bool Yieldable.Finished
        {
            get { return mOperation.isDone; }
        }

        bool Yieldable.FinishJob
        {
            get
            {
                if (!mRequireSucceed || !Failed)
                {
                    return false;
                }
                // FinishJob can be read many times after a failure, and this flag keeps the
                // warning to a single log line.
                if (!mFailLogged)
                {
                    mFailLogged = true;
                    UnityWebRequest request = Request;
                    this.Warn("请求失败，不再继续 -> {0} : {1} (code {2})", request.url, request.error, request.responseCode);
                }
                return true;
            }
        }

        void Yieldable.OnYield(Job job, Worker worker)
        {
        }

        void Yieldable.OnFrame(Job job, Worker worker)
        {
            UnityWebRequest request = Request;
            // Actions run in the order they were registered, and each one gets the same request.
            foreach (Action<UnityWebRequest> action in mOnFrameActions)
            {
                action(request);
            }
        }
    }

    static class WebRequestExtensions
    {
        public static WebRequestYieldable OnFrame(this UnityWebRequestAsyncOperation operation, Action<UnityWebRequest> action)
        {
            // Each call wraps the operation in a new WebRequestYieldable, so chain further calls
            // on the returned object rather than calling the extension again.
            return new WebRequestYieldable(operation).OnFrame(action);
        }

        public static WebRequestYieldable IsSucceed(this UnityWebRequestAsyncOperation operation)
        {
            return new WebRequestYieldable(operation).IsSucceed();
        }
    }
}
