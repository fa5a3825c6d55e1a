// Stand-in for the Unity engine: UnityWebRequest with its download and upload handlers, doing real
// HTTP (see HttpExchange); it is done when the response has been read, and a coroutine that yields
// SendWebRequest() (or Send()) resumes then.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal byte[] received;
        internal bool done;

        public bool isDone { get { return done; } }
        public byte[] data { get { return GetData(); } }
        public string text { get { return GetText(); } }

        protected virtual byte[] GetData() { return received; }
        protected virtual string GetText() { return received == null ? "" : Encoding.UTF8.GetString(received); }

        internal virtual void Receive(byte[] body)
        {
            received = body ?? new byte[0];
            done = true;
        }

        public virtual void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public static string GetContent(UnityWebRequest www) { return www.downloadHandler?.text; }
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D m_Texture;
        public DownloadHandlerTexture() { }
        /// <summary>
        /// The readable flag is ignored here; in Unity it decides whether the texture's pixels stay
        /// readable by scripts.
        /// </summary>
        public DownloadHandlerTexture(bool readable) { }
        public Texture2D texture { get { return m_Texture; } }
        internal override void Receive(byte[] body)
        {
            base.Receive(body);
            m_Texture = new Texture2D(2, 2);
            m_Texture.LoadImage(received);
        }
        public static Texture2D GetContent(UnityWebRequest www) { return (www.downloadHandler as DownloadHandlerTexture)?.texture; }
    }

    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        /// <summary>
        /// URL, version, hash and CRC are all ignored, so no CRC check or caching takes place,
        /// unlike Unity.
        /// </summary>
        public DownloadHandlerAssetBundle(string url, uint crc) { }
        public DownloadHandlerAssetBundle(string url, uint version, uint crc) { }
        public DownloadHandlerAssetBundle(string url, Hash128 hash, uint crc) { }
        public AssetBundle assetBundle { get { return AssetBundle.LoadFromMemory(received); } }
        public static AssetBundle GetContent(UnityWebRequest www) { return (www.downloadHandler as DownloadHandlerAssetBundle)?.assetBundle; }
    }

    public sealed class DownloadHandlerFile : DownloadHandler
    {
        readonly string path;
        public DownloadHandlerFile(string path) { this.path = path; }
        /// <summary>
        /// This flag is stored only: nothing here deletes the file on abort. The whole body is
        /// written at once when the exchange ends rather than streamed as it arrives.
        /// </summary>
        public bool removeFileOnAbort { get; set; }
        internal override void Receive(byte[] body)
        {
            base.Receive(body);
            System.IO.File.WriteAllBytes(path, received);
        }
    }

    public class UploadHandler : IDisposable
    {
        internal byte[] payload;
        public byte[] data { get { return payload; } }
        public string contentType { get; set; }
        public virtual void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { payload = data; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
        public override float progress { get { return webRequest.downloadProgress; } }
        internal void Done() { Complete(); }
    }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbHEAD = "HEAD";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";
        public const string kHttpVerbCREATE = "CREATE";
        public const string kHttpVerbDELETE = "DELETE";

        readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        HttpExchange exchange;
        UnityWebRequestAsyncOperation operation;
        bool aborted;

        public UnityWebRequest() : this(null, kHttpVerbGET) { }
        public UnityWebRequest(string url) : this(url, kHttpVerbGET) { }
        public UnityWebRequest(Uri uri) : this(uri.AbsoluteUri, kHttpVerbGET) { }
        public UnityWebRequest(string url, string method) : this(url, method, null, null) { }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }
        public Uri uri { get { return new Uri(url); } set { url = value.AbsoluteUri; } }
        public string method { get; set; }
        public int timeout { get; set; }
        /// <summary>
        /// redirectLimit, chunkedTransfer and useHttpContinue are kept but never reach the
        /// exchange, unlike Unity, which applies them.
        /// </summary>
        public int redirectLimit { get; set; } = 32;
        public bool chunkedTransfer { get; set; }
        public bool useHttpContinue { get; set; } = true;
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }

        /// <summary>
        /// The download handler gets the body only when this first reads true, and all at once,
        /// while Unity fills it as data arrives.
        /// </summary>
        public bool isDone { get { return aborted || exchange != null && exchange.isDone && Collect(); } }
        public bool isModifiable { get { return exchange == null; } }
        public long responseCode { get { return isDone && exchange != null ? exchange.status : 0; } }
        public bool isNetworkError { get { return aborted || isDone && exchange.networkError; } }
        public bool isHttpError { get { return isDone && !exchange.networkError && exchange.status >= 400; } }
        public string error { get { return aborted ? "Request aborted" : isDone ? exchange.error : null; } }
        /// <summary>
        /// Progress jumps from 0 to 1 with nothing in between, since the exchange reports no
        /// partial progress.
        /// </summary>
        public float downloadProgress { get { return isDone ? 1f : exchange == null ? -1f : 0f; } }
        public float uploadProgress { get { return exchange == null ? -1f : isDone ? 1f : 0f; } }
        public ulong downloadedBytes { get { return isDone ? (ulong)(exchange.body?.Length ?? 0) : 0UL; } }
        public ulong uploadedBytes { get { return isDone ? (ulong)(uploadHandler?.data?.Length ?? 0) : 0UL; } }

        public void SetRequestHeader(string name, string value) { requestHeaders[name] = value; }
        public string GetRequestHeader(string name) { return requestHeaders.TryGetValue(name, out var v) ? v : null; }
        public string GetResponseHeader(string name)
        {
            return isDone && exchange.headers.TryGetValue(name, out var v) ? v : null;
        }
        public Dictionary<string, string> GetResponseHeaders()
        {
            return isDone && exchange.headers.Count > 0 ? new Dictionary<string, string>(exchange.headers) : null;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // A second send returns the first operation, whereas Unity throws
            // InvalidOperationException for a request already sent.
            if (operation != null) return operation;
            operation = new UnityWebRequestAsyncOperation { webRequest = this };
            var headers = requestHeaders.ToList();
            if (uploadHandler?.contentType != null && !requestHeaders.ContainsKey("Content-Type"))
                headers.Add(new KeyValuePair<string, string>("Content-Type", uploadHandler.contentType));
            exchange = HttpExchange.Start(url, method, uploadHandler?.data, headers, timeout);
            EngineLoop.WhenDone(() => isDone, () => operation.Done());
            return operation;
        }
        [Obsolete] public AsyncOperation Send() { return SendWebRequest(); }

        bool collected;

        // Hands the body to the download handler once, when the exchange is over.
        bool Collect()
        {
            if (!collected)
            {
                collected = true;
                downloadHandler?.Receive(exchange.body);
            }
            return true;
        }

        public void Abort()
        {
            if (exchange == null || exchange.isDone) return;
            aborted = true;
            exchange.Abort();
        }

        public void Dispose()
        {
            Abort();
            if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose();
            if (disposeUploadHandlerOnDispose) uploadHandler?.Dispose();
        }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null); }
        public static UnityWebRequest Delete(string uri) { return new UnityWebRequest(uri, kHttpVerbDELETE); }
        public static UnityWebRequest Head(string uri) { return new UnityWebRequest(uri, kHttpVerbHEAD); }
        public static UnityWebRequest Put(string uri, byte[] bodyData)
        {
            return new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData) { contentType = "application/octet-stream" });
        }
        public static UnityWebRequest Put(string uri, string bodyData) { return Put(uri, Encoding.UTF8.GetBytes(bodyData)); }

        // postData is sent form-encoded, as given.
        public static UnityWebRequest Post(string uri, string postData)
        {
            var data = string.IsNullOrEmpty(postData) ? null : Encoding.UTF8.GetBytes(postData);
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(data) { contentType = "application/x-www-form-urlencoded" });
        }
        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            return Post(uri, Encoding.UTF8.GetString(SerializeSimpleForm(formFields)));
        }
        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var request = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(formData.data));
            foreach (var header in formData.headers) request.SetRequestHeader(header.Key, header.Value);
            return request;
        }

        public static byte[] SerializeSimpleForm(Dictionary<string, string> formFields)
        {
            return Encoding.UTF8.GetBytes(string.Join("&", formFields.Select(kv => EscapeURL(kv.Key) + "=" + EscapeURL(kv.Value))));
        }

        public static string EscapeURL(string s) { return s == null ? null : Uri.EscapeDataString(s).Replace("%20", "+"); }
        public static string UnEscapeURL(string s) { return s == null ? null : Uri.UnescapeDataString(s.Replace("+", " ")); }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) { return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerTexture(), null); }
        public static UnityWebRequest GetTexture(string uri, bool nonReadable) { return GetTexture(uri); }
    }

    public static class UnityWebRequestAssetBundle
    {
        public static UnityWebRequest GetAssetBundle(string uri) { return GetAssetBundle(uri, 0u); }
        public static UnityWebRequest GetAssetBundle(string uri, uint crc) { return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAssetBundle(uri, crc), null); }
        public static UnityWebRequest GetAssetBundle(string uri, uint version, uint crc) { return GetAssetBundle(uri, crc); }
        public static UnityWebRequest GetAssetBundle(string uri, Hash128 hash, uint crc) { return GetAssetBundle(uri, crc); }
    }
}
