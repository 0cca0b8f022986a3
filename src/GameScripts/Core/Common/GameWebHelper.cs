/*
 * Wraps UnityWebRequest GET and POST calls in jobs that report through an AsyncResult returned
 * immediately to the caller. Each public method creates the result holder, starts the matching
 * coroutine with RunAsJob and returns. The coroutine waits for the request, then either calls
 * Succeed with the trimmed body, parsed with JsonUtility for the JSON variants, or sets a default
 * result and calls Error. Transport errors report Unity's error text, while non-200 responses
 * report an ErrorMsg built from the status code, and the WebResult variants reuse the JSON
 * routines with WebResult<T> as the target type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using FF.IOC.Injection;
using FF.Worker.Yield;
using UnityEngine;
using UnityEngine.Networking;
using FF.Worker;
using Assets.Src.Core.External;

namespace Assets.Src.Core.Common
{
    public static class GameWebHelper
    {
        private const string LOG = "GameWebHelper";

        #region PostRWebResult
        public static AsyncResult<WebResult<T>> PostRWebResult<T>(string url, IDictionary<string, string> @params)
        {
            // The holder starts at null and failures set it to null again, so callers see null
            // until a success.
            AsyncResultImpl<WebResult<T>> ar = new AsyncResultImpl<WebResult<T>>(null);
            DoPostRWebResult<T>(url, @params, ar).RunAsJob();
            return ar;
        }

        private static IEnumerator<Yieldable> DoPostRWebResult<T>(string url, IDictionary<string, string> @params,AsyncResultImpl<WebResult<T>> result)
        {
            LOG.Info("DoPostRWebResult -> url:{0}", url);
            // This method is not an iterator itself: the log line runs at call time, and the
            // returned DoPostRJson iterator is what RunAsJob drives.
            return DoPostRJson<WebResult<T>>(url, @params, result);
        }
        #endregion

        #region PostRJson
        public static AsyncResult<T> PostRJson<T>(string url, IDictionary<string, string> @params)
        {
            AsyncResultImpl<T> ar = new AsyncResultImpl<T>(default(T));
            DoPostRJson<T>(url, @params, ar).RunAsJob();
            return ar;
        }

        private static IEnumerator<Yieldable> DoPostRJson<T>(string url, IDictionary<string, string> @params,AsyncResultImpl<T> result)
        {
            LOG.Info("DoPostRJson -> url:{0}", url);
            WWWForm form = new WWWForm();
            // Each entry becomes a form field; a null @params throws when the job first reaches
            // this loop.
            foreach (var p in @params)
            {
                form.AddField(p.Key, p.Value);
                LOG.Info("\t form field -> {0}:{1}", p.Key, p.Value);
            }
            // The using block disposes the request when the coroutine finishes, including after
            // yield break.
            using (UnityWebRequest www = UnityWebRequest.Post(url,form))
            {
                yield return www.Send().AsYieldable();
                // Transport failures, where no usable response arrived, are handled before the
                // status code is checked.
                if (www.isError)
                {
                    LOG.Error(www.error);
                    // The result is reset to default before Error, so a failed call does not leave
                    // a stale value.
                    result.SetResult(default(T));
                    result.Error(www.error);
                    yield break;
                }
                // Only status 200 counts as success; any other code, including other 2xx codes, is
                // reported through ErrorMsg.ForCode.
                if (www.responseCode == 200)
                {
                    string jsonValue = www.downloadHandler.text.Trim();
                    LOG.Info("DoPostRJson -> code:{0},json:{1}", www.responseCode,jsonValue);
                    result.Succeed(JsonUtility.FromJson<T>(jsonValue));
                }
                else
                {
                    LOG.Info("DoPostRJson -> code:{0}", www.responseCode);
                    result.SetResult(default(T));
                    result.Error(ErrorMsg.ForCode(www.responseCode.ToString()));
                }
            }
        }
        #endregion

        #region GetWebResult
        public static AsyncResult<WebResult<T>> GetWebResult<T>(string url)
        {
            AsyncResultImpl<WebResult<T>> ar = new AsyncResultImpl<WebResult<T>>(null);
            DoGetWebResult<T>(url, ar).RunAsJob();
            return ar;
        }

        private static IEnumerator<Yieldable> DoGetWebResult<T>(string url, AsyncResultImpl<WebResult<T>> result)
        {
            LOG.Info("DoGetWebResult -> url:{0}", url);
            // Uses the same pattern as DoPostRWebResult: it logs at call time and hands back the
            // DoGetJson iterator.
            return DoGetJson<WebResult<T>>(url, result);
        }
        #endregion

        #region GetJson
        public static AsyncResult<T> GetJson<T>(string url)
        {
            // Starts from default(T), which is null for reference types and zero-valued for value
            // types.
            AsyncResultImpl<T> ar = new AsyncResultImpl<T>(default(T));
            DoGetJson<T>(url, ar).RunAsJob();
            return ar;
        }

        private static IEnumerator<Yieldable> DoGetJson<T>(string url, AsyncResultImpl<T> result)
        {
            LOG.Info("DoGetJson<T> -> url:{0}", url);
            using (UnityWebRequest www = UnityWebRequest.Get(url))
            {
                yield return www.Send().AsYieldable();
                if (www.isError)
                {
                    LOG.Error(www.error);
                    result.SetResult(default(T));
                    result.Error(www.error);
                    yield break;
                }
                if (www.responseCode == 200)
                {
                    string jsonValue = www.downloadHandler.text.Trim();
                    LOG.Info("DoGetJson -> code:{0},json:{1}", www.responseCode,jsonValue);
                    result.Succeed(JsonUtility.FromJson<T>(jsonValue));
                }
                else
                {
                    LOG.Info("DoGetJson -> code:{0}", www.responseCode);
                    result.SetResult(default(T));
                    result.Error(ErrorMsg.ForCode(www.responseCode.ToString()));
                }
            }
        }
        #endregion

        #region GetText
        public static AsyncResult<string> GetText(string url)
        {
            // Text requests start at null but fail with string.Empty, so callers can see either
            // value when there is no text.
            AsyncResultImpl<string> ar = new AsyncResultImpl<string>(null);
            DoGetText(url, ar).RunAsJob();
            return ar;
        }

        private static IEnumerator<Yieldable> DoGetText(string url, AsyncResultImpl<string> result)
        {
            LOG.Info("DoGetText -> url:{0}", url);
            using (UnityWebRequest www = UnityWebRequest.Get(url))
            {
                yield return www.Send().AsYieldable();
                if (www.isError)
                {
                    LOG.Error(www.error);
                    result.SetResult(string.Empty);
                    result.Error(www.error);
                    yield break;
                }
                if (www.responseCode == 200)
                {
                    string value = www.downloadHandler.text.Trim();
                    LOG.Info("DoGetJson -> code:{0},text:{1}", www.responseCode,value);
                    result.Succeed(value);
                }
                else
                {
                    LOG.Info("DoGetJson -> code:{0}", www.responseCode);
                    result.SetResult(string.Empty);
                    result.Error(ErrorMsg.ForCode(www.responseCode.ToString()));
                }
            }
        }
        #endregion

        #region URL Util
        /// <summary>
        /// Splits a URL at its last '?' and returns the part before it as the base URL. Each
        /// key=value pair of the query goes into a form as a UTF-8 field.
        /// </summary>
        static string URL2Form(string sourceURL, out WWWForm form)
        {
            string getURL = sourceURL;
            form = new WWWForm();
            form.headers["Content-Type"] = "application/x-www-form-urlencoded";
            int paramIndex = sourceURL.LastIndexOf("?");
            if (paramIndex != -1)
            {
                getURL = sourceURL.Substring(0, paramIndex);
                string paramLine = sourceURL.Substring(paramIndex + 1);
                // For example, "path?a=1&b=2" returns "path" and adds fields a=1 and b=2.
                IList<string> param = paramLine.SplitByChar('&');
                for (int i = 0; i < param.Count; ++i)
                {
                    IList<string> keyVal = param[i].SplitByChar('=');
                    string key = keyVal[0];
                    string val = keyVal[1];
                    form.AddField(key, val, Encoding.UTF8);
                }
            }
            return getURL;
        }
        #endregion
    }
}
