// Stand-in for the Unity engine: WWW (the older web request: a GET, or a POST when data is given)
// and WWWForm, on the same real HTTP as UnityWebRequest. responseHeaders holds the status line
// under "STATUS", as the engine gives it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly HttpExchange exchange;
        bool disposed;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            var requestHeaders = headers?.ToList() ?? new List<KeyValuePair<string, string>>();
            if (postData != null && !requestHeaders.Any(h => string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)))
                requestHeaders.Add(new KeyValuePair<string, string>("Content-Type", "application/x-www-form-urlencoded"));
            exchange = HttpExchange.Start(url, postData != null ? "POST" : "GET", postData, requestHeaders, 0);
        }

        public string url { get; }
        public override bool keepWaiting { get { return !isDone; } }
        public bool isDone { get { return disposed || exchange.isDone; } }
        /// <summary>
        /// Progress jumps from 0 to 1 when the exchange ends, unlike Unity, which reports the
        /// fraction done so far; uploadProgress below does the same.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public float uploadProgress { get { return isDone ? 1f : 0f; } }
        public int bytesDownloaded { get { return bytes?.Length ?? 0; } }
        public string error { get { return isDone && !disposed ? exchange.error : null; } }
        public byte[] bytes { get { return isDone && !disposed ? exchange.body ?? new byte[0] : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public Dictionary<string, string> responseHeaders
        {
            get { return isDone && !disposed ? new Dictionary<string, string>(exchange.headers, StringComparer.OrdinalIgnoreCase) : new Dictionary<string, string>(); }
        }
        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(2, 2);
                t.LoadImage(bytes);
                return t;
            }
        }
        /// <summary>
        /// Gives the same readable texture as texture, unlike Unity, where the pixels of this
        /// texture can't be read from script.
        /// </summary>
        public Texture2D textureNonReadable { get { return texture; } }
        public AssetBundle assetBundle { get { return AssetBundle.LoadFromMemory(bytes); } }

        public void LoadImageIntoTexture(Texture2D texture) { texture.LoadImage(bytes); }

        public void Dispose()
        {
            if (!exchange.isDone) exchange.Abort();
            disposed = true;
        }

        /// <summary>
        /// Each overload only downloads the url: the version, hash and crc are ignored and nothing
        /// is cached, unlike Unity, which keeps the asset bundle in its cache under that version or
        /// hash and checks the crc.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return new WWW(url); }
        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash) { return new WWW(url); }
        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash, uint crc) { return new WWW(url); }

        public static string EscapeURL(string s) { return UnityWebRequest.EscapeURL(s); }
        public static string UnEscapeURL(string s) { return UnityWebRequest.UnEscapeURL(s); }
    }

    // Fields sent form-encoded, or as multipart/form-data once binary data is added.
    public class WWWForm
    {
        readonly List<(string name, byte[] data, string fileName, string mimeType)> fields = new List<(string, byte[], string, string)>();
        readonly string boundary = "----standin" + Guid.NewGuid().ToString("N");
        bool multipart;

        public void AddField(string fieldName, string value) { fields.Add((fieldName, Encoding.UTF8.GetBytes(value ?? ""), null, null)); }
        public void AddField(string fieldName, string value, Encoding e) { fields.Add((fieldName, e.GetBytes(value ?? ""), null, null)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, null, null); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, null); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            multipart = true;
            fields.Add((fieldName, contents, fileName ?? fieldName + ".dat", mimeType ?? "application/octet-stream"));
        }

        public Dictionary<string, string> headers
        {
            get
            {
                return new Dictionary<string, string>
                {
                    ["Content-Type"] = multipart ? "multipart/form-data; boundary=\"" + boundary + "\"" : "application/x-www-form-urlencoded"
                };
            }
        }

        public byte[] data
        {
            get
            {
                if (!multipart)
                    return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => UnityWebRequest.EscapeURL(f.name) + "=" + UnityWebRequest.EscapeURL(Encoding.UTF8.GetString(f.data)))));
                var stream = new MemoryStream();
                void Write(string s) { var b = Encoding.UTF8.GetBytes(s); stream.Write(b, 0, b.Length); }
                foreach (var f in fields)
                {
                    Write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.name + "\"");
                    if (f.fileName != null) Write("; filename=\"" + f.fileName + "\"\r\nContent-Type: " + f.mimeType);
                    Write("\r\n\r\n");
                    stream.Write(f.data, 0, f.data.Length);
                    Write("\r\n");
                }
                Write("--" + boundary + "--\r\n");
                return stream.ToArray();
            }
        }
    }
}
