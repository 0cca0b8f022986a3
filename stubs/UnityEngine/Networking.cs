// Stand-in for Unity's UnityEngine.Networking (UnityWebRequest, DownloadHandler, UploadHandler), WWW and WWWForm:
// called members only. Requests really run over HttpClient (file:// URLs and plain paths read the file); the result is
// handed over at the start of a frame, as the engine does on its main thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    // Runs one HTTP exchange in the background; its result is applied at the start of a frame.
    internal sealed class HttpExchange
    {
        private static readonly HttpClient sClient = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true }) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

        internal long Code;
        internal byte[] Data;
        internal string Error;
        internal bool NetworkError;
        internal Dictionary<string, string> ResponseHeaders = new Dictionary<string, string>();
        internal long Received;

        internal static bool IsFile(string url)
        {
            return url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || (url.IndexOf("://", StringComparison.Ordinal) < 0 && Path.IsPathRooted(url));
        }

        internal void Start(string method, string url, byte[] body, IDictionary<string, string> headers, int timeoutSeconds, Action<HttpExchange> done)
        {
            Task.Run(async delegate
            {
                try
                {
                    if (IsFile(url))
                    {
                        string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
                        if (File.Exists(path))
                        {
                            Data = File.ReadAllBytes(path);
                            Received = Data.Length;
                            Code = 200;
                        }
                        else
                        {
                            NetworkError = true;
                            Error = "Cannot connect to destination host: " + path + " not found";
                        }
                    }
                    else
                    {
                        using (HttpRequestMessage req = new HttpRequestMessage(new HttpMethod(method), url))
                        using (CancellationTokenSource cts = timeoutSeconds > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeoutSeconds)) : new CancellationTokenSource())
                        {
                            string contentType = null;
                            if (headers != null)
                            {
                                foreach (KeyValuePair<string, string> h in headers)
                                {
                                    if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                                    {
                                        contentType = h.Value;
                                    }
                                    else
                                    {
                                        req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                                    }
                                }
                            }
                            if (body != null)
                            {
                                req.Content = new ByteArrayContent(body);
                                req.Content.Headers.TryAddWithoutValidation("Content-Type", contentType ?? "application/x-www-form-urlencoded");
                            }
                            using (HttpResponseMessage resp = await sClient.SendAsync(req, cts.Token))
                            {
                                Code = (long)resp.StatusCode;
                                Data = await resp.Content.ReadAsByteArrayAsync();
                                Received = Data.Length;
                                foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Headers)
                                {
                                    ResponseHeaders[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                                }
                                foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Content.Headers)
                                {
                                    ResponseHeaders[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                                }
                                if (Code >= 400)
                                {
                                    Error = "HTTP/1.1 " + Code + " " + resp.ReasonPhrase;
                                }
                            }
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    NetworkError = true;
                    Error = "Request timeout";
                }
                catch (Exception e)
                {
                    NetworkError = true;
                    Error = "Cannot connect to destination host: " + (e.InnerException != null ? e.InnerException.Message : e.Message);
                }
                Engine.AtFrameStart(delegate { done(this); });
            });
        }
    }

    public class DownloadHandler : IDisposable
    {
        internal byte[] mData;

        public byte[] data
        {
            get { return mData; }
        }

        public string text
        {
            get { return mData == null ? null : Encoding.UTF8.GetString(mData); }
        }

        public bool isDone { get; internal set; }

        public void Dispose()
        {
        }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public class UploadHandler : IDisposable
    {
        internal byte[] mData;

        public byte[] data
        {
            get { return mData; }
        }

        public string contentType { get; set; }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// No content type is set here, so Put and a bare raw upload are sent as
    /// application/x-www-form-urlencoded by the exchange. Unity's UploadHandlerRaw uses
    /// application/octet-stream when no type is given.
    /// </summary>
    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data)
        {
            mData = data;
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";
        public const string kHttpVerbDELETE = "DELETE";
        public const string kHttpVerbHEAD = "HEAD";

        private readonly Dictionary<string, string> mHeaders = new Dictionary<string, string>();
        private HttpExchange mExchange;
        private UnityWebRequestAsyncOperation mOperation;
        private bool mDone;

        public UnityWebRequest()
        {
            method = kHttpVerbGET;
        }

        public UnityWebRequest(string url) : this()
        {
            this.url = url;
        }

        public UnityWebRequest(string url, string method) : this(url)
        {
            this.method = method;
        }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler) : this(url, method)
        {
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            UnityWebRequest r = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(formData == null ? new byte[0] : formData.data));
            r.uploadHandler.contentType = "application/x-www-form-urlencoded";
            if (formData != null)
            {
                foreach (KeyValuePair<string, string> h in formData.headers)
                {
                    r.SetRequestHeader(h.Key, h.Value);
                }
            }
            return r;
        }

        public static UnityWebRequest Post(string uri, string postData)
        {
            UnityWebRequest r = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(WWWTranscoder.URLEncode(postData ?? ""))));
            r.uploadHandler.contentType = "application/x-www-form-urlencoded";
            return r;
        }

        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            WWWForm form = new WWWForm();
            foreach (KeyValuePair<string, string> f in formFields)
            {
                form.AddField(f.Key, f.Value);
            }
            return Post(uri, form);
        }

        public static UnityWebRequest Put(string uri, byte[] bodyData)
        {
            return new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData));
        }

        public static UnityWebRequest Put(string uri, string bodyData)
        {
            return Put(uri, Encoding.UTF8.GetBytes(bodyData ?? ""));
        }

        public static UnityWebRequest Head(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbHEAD, new DownloadHandlerBuffer(), null);
        }

        public static UnityWebRequest Delete(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbDELETE);
        }

        public static string EscapeURL(string s)
        {
            return WWWTranscoder.URLEncode(s);
        }

        public static string UnEscapeURL(string s)
        {
            return WWWTranscoder.URLDecode(s);
        }

        public string url { get; set; }
        public string method { get; set; }
        public int timeout { get; set; }
        /// <summary>
        /// chunkedTransfer and useHttpContinue are only stored in this stub and never reach the
        /// request, while Unity applies them to the transfer.
        /// </summary>
        public bool chunkedTransfer { get; set; }
        /// <summary>
        /// redirectLimit is only stored here and starts at 0, and the shared HttpClient follows
        /// redirects whatever its value. In Unity the default is 32, and a limit of 0 turns
        /// redirects off.
        /// </summary>
        public int redirectLimit { get; set; }
        public bool useHttpContinue { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; }
        public bool disposeUploadHandlerOnDispose { get; set; }

        public bool isDone
        {
            get { return mDone; }
        }

        public long responseCode
        {
            get { return mDone && mExchange != null ? mExchange.Code : -1; }
        }

        public string error
        {
            get { return mDone && mExchange != null ? mExchange.Error : null; }
        }

        public bool isNetworkError
        {
            get { return mDone && mExchange != null && mExchange.NetworkError; }
        }

        public bool isHttpError
        {
            get { return mDone && mExchange != null && !mExchange.NetworkError && mExchange.Code >= 400; }
        }

        public bool isError
        {
            get { return isNetworkError; }
        }

        /// <summary>
        /// Because the whole body is read in one step, this stays at 0 while the exchange runs and
        /// jumps to 1 when it completes. Unity reports partial progress during the transfer.
        /// </summary>
        public float downloadProgress
        {
            get { return mDone ? 1f : (mExchange == null ? -1f : 0f); }
        }

        public float uploadProgress
        {
            get { return mDone ? 1f : (mExchange == null ? -1f : 0f); }
        }

        /// <summary>
        /// Received is written only after the full body has been read, so this is 0 until the
        /// exchange finishes, unlike Unity, which counts bytes as they arrive.
        /// </summary>
        public ulong downloadedBytes
        {
            get { return mExchange == null ? 0UL : (ulong)Interlocked.Read(ref mExchange.Received); }
        }

        public ulong uploadedBytes
        {
            get { return mDone && uploadHandler != null && uploadHandler.data != null ? (ulong)uploadHandler.data.Length : 0UL; }
        }

        public void SetRequestHeader(string name, string value)
        {
            mHeaders[name] = value;
        }

        public string GetRequestHeader(string name)
        {
            string v;
            return mHeaders.TryGetValue(name, out v) ? v : null;
        }

        public string GetResponseHeader(string name)
        {
            string v;
            return mExchange != null && mDone && mExchange.ResponseHeaders.TryGetValue(name.ToUpperInvariant(), out v) ? v : null;
        }

        public Dictionary<string, string> GetResponseHeaders()
        {
            return mExchange != null && mDone ? new Dictionary<string, string>(mExchange.ResponseHeaders) : null;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // A second call returns the same operation. Unity throws InvalidOperationException
            // instead, because the request was already sent.
            if (mOperation != null)
            {
                return mOperation;
            }
            mOperation = new UnityWebRequestAsyncOperation();
            mOperation.webRequest = this;
            mExchange = new HttpExchange();
            Dictionary<string, string> headers = new Dictionary<string, string>(mHeaders);
            byte[] body = uploadHandler == null ? null : uploadHandler.data;
            if (uploadHandler != null && uploadHandler.contentType != null && !headers.ContainsKey("Content-Type"))
            {
                headers["Content-Type"] = uploadHandler.contentType;
            }
            mExchange.Start(method, url, body, headers, timeout, delegate(HttpExchange x)
            {
                if (downloadHandler != null)
                {
                    downloadHandler.mData = x.Data ?? new byte[0];
                    downloadHandler.isDone = true;
                }
                mDone = true;
                mOperation.Complete();
            });
            return mOperation;
        }

        public AsyncOperation Send()
        {
            return SendWebRequest();
        }

        /// <summary>
        /// Abort does nothing in this stub, so the exchange runs on and completes as usual. In
        /// Unity, Abort ends the request early with an error.
        /// </summary>
        public void Abort()
        {
        }

        /// <summary>
        /// Dispose frees nothing here and ignores disposeDownloadHandlerOnDispose and
        /// disposeUploadHandlerOnDispose. In Unity those flags decide whether the handlers are
        /// disposed along with the request.
        /// </summary>
        public void Dispose()
        {
        }
    }

    internal static class WWWTranscoder
    {
        internal static string URLEncode(string s)
        {
            return WebUtility.UrlEncode(s);
        }

        internal static string URLDecode(string s)
        {
            return WebUtility.UrlDecode(s);
        }
    }
}

namespace UnityEngine
{
    public class WWWForm
    {
        private readonly List<KeyValuePair<string, string>> mFields = new List<KeyValuePair<string, string>>();
        private readonly Dictionary<string, string> mHeaders = new Dictionary<string, string>();

        public void AddField(string fieldName, string value)
        {
            mFields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        }

        /// <summary>
        /// The encoding is ignored here and the value is always URL-encoded as UTF-8, while Unity
        /// encodes the field with the given encoding.
        /// </summary>
        public void AddField(string fieldName, string value, Encoding e)
        {
            AddField(fieldName, value);
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }

        /// <summary>
        /// The bytes become an ordinary UTF-8 text field in the URL-encoded body, so bytes that are
        /// not valid UTF-8 are altered. Unity instead switches the form to multipart/form-data and
        /// sends the bytes unchanged.
        /// </summary>
        public void AddBinaryData(string fieldName, byte[] contents)
        {
            AddField(fieldName, Encoding.UTF8.GetString(contents ?? new byte[0]));
        }

        /// <summary>
        /// This dictionary starts empty and nothing in the form adds to it, unlike Unity, whose
        /// form headers carry the form's Content-Type.
        /// </summary>
        public Dictionary<string, string> headers
        {
            get { return mHeaders; }
        }

        public byte[] data
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> f in mFields)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append('&');
                    }
                    sb.Append(WebUtility.UrlEncode(f.Key)).Append('=').Append(WebUtility.UrlEncode(f.Value));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }

    // The old web request: starts on construction; a coroutine may yield it until it is done.
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private readonly Networking.HttpExchange mExchange = new Networking.HttpExchange();
        private bool mDone;
        private readonly string mUrl;

        public WWW(string url) : this(url, null, null)
        {
        }

        public WWW(string url, WWWForm form) : this(url, form == null ? null : form.data, form == null ? null : form.headers)
        {
        }

        public WWW(string url, byte[] postData) : this(url, postData, null)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            mUrl = url;
            mExchange.Start(postData == null ? "GET" : "POST", url, postData, headers, 0, delegate { mDone = true; });
        }

        public static string EscapeURL(string s)
        {
            return Networking.WWWTranscoder.URLEncode(s);
        }

        /// <summary>
        /// The encoding argument is ignored here, as in the UnEscapeURL overload below, while Unity
        /// uses it for the escaped characters.
        /// </summary>
        public static string EscapeURL(string s, Encoding e)
        {
            return Networking.WWWTranscoder.URLEncode(s);
        }

        public static string UnEscapeURL(string s)
        {
            return Networking.WWWTranscoder.URLDecode(s);
        }

        public static string UnEscapeURL(string s, Encoding e)
        {
            return Networking.WWWTranscoder.URLDecode(s);
        }

        public string url
        {
            get { return mUrl; }
        }

        public bool isDone
        {
            get { return mDone; }
        }

        public override bool keepWaiting
        {
            get { return !mDone; }
        }

        /// <summary>
        /// This is 0 until the download finishes and then 1, while Unity reports intermediate
        /// progress.
        /// </summary>
        public float progress
        {
            get { return mDone ? 1f : 0f; }
        }

        public string error
        {
            get
            {
                if (!mDone)
                {
                    return null;
                }
                if (mExchange.Error != null && !mExchange.NetworkError && mExchange.Error.StartsWith("HTTP/1.1 ", StringComparison.Ordinal))
                {
                    return mExchange.Error.Substring(9);
                }
                return mExchange.Error;
            }
        }

        public byte[] bytes
        {
            get { return mDone ? (mExchange.Data ?? new byte[0]) : new byte[0]; }
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }

        /// <summary>
        /// Received is set only once the body has been read in full, so this stays 0 during the
        /// download.
        /// </summary>
        public int bytesDownloaded
        {
            get { return (int)mExchange.Received; }
        }

        public Dictionary<string, string> responseHeaders
        {
            get { return mDone ? new Dictionary<string, string>(mExchange.ResponseHeaders) : new Dictionary<string, string>(); }
        }

        public Texture2D texture
        {
            get
            {
                Texture2D t = new Texture2D(2, 2);
                t.LoadImage(bytes);
                return t;
            }
        }

        /// <summary>
        /// This opens the URL as a file path instead of using the downloaded bytes. Unity builds
        /// the bundle from the downloaded data.
        /// </summary>
        public AssetBundle assetBundle
        {
            get { return AssetBundle.LoadFromFile(mUrl); }
        }

        /// <summary>
        /// Dispose does nothing here, so an unfinished download is not stopped. Unity's Dispose
        /// aborts a download that is still in progress.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
