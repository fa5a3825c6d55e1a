/*
 * Sends one request to the SDK's bridge API through Unity's WWW, run as a coroutine on
 * Service.Object. The constructor sets the API key and session headers, picks the base URL from
 * the configured bridge mode or an explicit override, and sets a 10-second timeout. Request puts
 * the session guid into the path, encodes the common fields and the body, and waits until the
 * download is done or the timeout disposes it. Then it invokes exactly one callback: onDispose,
 * onSuccess when WWW reports no error, or onFailure. Path and status pairs listed in IgnoreError
 * only lower how failures are logged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Sollevik.Util
{
    public class HttpClient
    {
        public enum HttpMethod {
            GET,
            POST,
            PUT,
            DELETE,
        };

        public HttpMethod Method { get; set; }

        public Dictionary<string, string> Headers { get; set; }

        public Dictionary<string, string> Body { get; set; }

        public float Timeout { get; set; }

        /// <summary>
        /// A bridge mode matching none of the branches leaves BaseUrl null unless BridgeUrl is set;
        /// the session header is added only when a session exists at construction time.
        /// </summary>
        public HttpClient(HttpMethod method, string url, Dictionary<string, string> body = null)
        {
            caller = Service.Object;
            Url = url;
            Headers = new Dictionary<string, string>();
            if (body == null) {
                Body = new Dictionary<string, string>();
            } else {
                Body = body;
            }
            sdkConfig = SdkConfig.Config;
            Headers.Add("SOLLEVIK_APIKEY", sdkConfig.ApiKey);
            platform = Service.GetService<IPlatform>();
            var session = platform.GetSession();
            if (session != null) {
                Headers.Add("SOLLEVIK_SESSID", session.SessionId);    
            }
            if (sdkConfig.BridgeMode == "production") {
                BaseUrl = "https://api-bridge-jp.example";
            } else if (sdkConfig.BridgeMode == "production(ILB)") {
                BaseUrl = "https://api-bridge-brarevel.example";
            } else if (sdkConfig.BridgeMode == "sandbox") {
                BaseUrl = "https://api-bridge-sbjp.example";
            } else if (sdkConfig.BridgeMode == "develop") {
                BaseUrl = "https://api-bridge-devjp.example";
            } else if (sdkConfig.BridgeMode == "stresstest") {
                BaseUrl = "https://api-bridge-sbnjp.example";
            }
            // A non-empty BridgeUrl always wins over the mode-based choice.
            if (!string.IsNullOrEmpty(sdkConfig.BridgeUrl)) {
                BaseUrl = sdkConfig.BridgeUrl;
            }
            Timeout = 10f;
            Method = method;
            disposed = false;
        }

        /// <summary>
        /// Keys are matched against the lowercased path template before guid substitution, so
        /// entries keep "{guid}" literally; values are full STATUS lines. A match only lowers the
        /// log level, and onFailure is still called.
        /// </summary>
        private static readonly Dictionary<string, List<string>> IgnoreError = new Dictionary<string, List<string>> {
            {
                "/authenticates/withdevice", new List<string> {
                    "HTTP/1.1 404 Not Found"
                }
            }, {
                "/products", new List<string> {
                    "HTTP/1.1 401 Unauthorized"
                }
            }, {
                "/allproducts", new List<string> {
                    "HTTP/1.1 401 Unauthorized"
                }
            }, {
                "/users/{guid}/ageverification", new List<string> {
                    "HTTP/1.1 404 Not Found"
                }
            }, {
                "/authenticates/withcode", new List<string> {
                    "HTTP/1.1 404 Not Found",
                    "HTTP/1.1 400 Bad Request",
                    "HTTP/1.1 401 Unauthorized"
                }
            }, {
                "/users/{guid}/inheritcodes", new List<string> {
                    "HTTP/1.1 400 Bad Request"
                }
            }
        };

        /// <summary>
        /// Returns at once; the callbacks run later from the coroutine on the main thread.
        /// </summary>
        public void Request(Action<WWW> onSuccess, Action<WWW> onFailure, Action onDispose)
        {
            var coroutine = caller.StartCoroutine(_httpRequest(onSuccess, onFailure, onDispose));
        }

        /// <summary>
        /// The guard makes sure WWW is disposed only once; setting disposed ends the wait in
        /// _timeout and routes the result to onDispose.
        /// </summary>
        public void Dispose()
        {
            if (www != null && !disposed) {
                www.Dispose();
                disposed = true;
            }
        }

        private IEnumerator _httpRequest(Action<WWW> onSuccess, Action<WWW> onFailure, Action onDispose)
        {
            var url = Url;
            // Without a session the literal "{guid}" stays in the path.
            if (url.IndexOf("{guid}") != -1 && platform.GetSession() != null) {
                url = url.Replace("{guid}", platform.GetSession().Guid);
            }

            // Example: Url "/products" becomes BaseUrl + "/v1/products".
            url = BaseUrl + "/v1" + url;
            string query = _queryString(Method);
            // GET puts the encoded fields in the query string, while every other method sends them
            // as the body of a WWW POST; PUT and DELETE are marked by the _method field.
            if (Method == HttpMethod.GET) {
                www = new WWW(url + "?" + query, null, Headers);
                Debug.Log(url);
            } else {
                www = new WWW(url, Encoding.UTF8.GetBytes(query), Headers);
            }

            yield return caller.StartCoroutine(_timeout());

            // Disposed means a timeout or an explicit Dispose; the log is an error in any mode
            // containing "production", including "production(ILB)".
            if (disposed) {
                if (sdkConfig.BridgeMode.IndexOf("production") != -1) {
                    Debug.LogError ("Disposed: " + url);
                } else {
                    Debug.LogWarning ("Disposed: " + url);
                }
                onDispose();
            } else if (string.IsNullOrEmpty(www.error)) {
                onSuccess(www);
            } else {
                if (www.responseHeaders != null && www.responseHeaders.Count > 0) {
                    string statusLine = string.Empty;
                    if (www.responseHeaders.ContainsKey("STATUS")) {
                        statusLine = www.responseHeaders["STATUS"] + " ";
                    }
                    statusLine += www.text;

                    if (IgnoreError.ContainsKey(Url.ToLower()) &&
                        IgnoreError[Url.ToLower()].Contains(www.responseHeaders["STATUS"])) {
                        Debug.LogWarning("HTTP Error: " + statusLine);
                        Debug.LogWarning("Error: " + url);
                    } else {
                        Debug.Log("HTTP Error: " + statusLine);
                        Debug.LogError("Error: " + url);
                    }
                } else if (www.error != null) {
                    Debug.LogWarning("Http Error: " + www.error);
                    Debug.LogWarning("Error: " + url);
                }
                onFailure(www);
            }
        }

        private const string SDK_REVISION = "1.26.33";

        /// <summary>
        /// Builds "key=value&amp;" pairs, common fields first, then Body; null values are skipped.
        /// Values are URL-escaped, spaces as '+', and a trailing '&amp;' is always left. Example: Body
        /// {product_id: "a b"} ends the string with "product_id=a+b&amp;".
        /// </summary>
        private string _queryString(HttpMethod method)
        {
            // Common fields come before Body; a null entry such as an unset Store is left out.
            var query = new Dictionary<string, object> {
                { "platform", "android" },
                { "store", sdkConfig.Store },
                { "app_id", sdkConfig.ApplicationId },
                { "format", "json" },
                { "country", "jp" },
                { "sdkrev", SDK_REVISION },
            };

            // Lets the server treat the POST as PUT or DELETE.
            if (method == HttpMethod.PUT) {
                query.Add ("_method", "PUT");
            } else if (method == HttpMethod.DELETE) {
                query.Add ("_method", "DELETE");
            }

            var queryString = string.Empty;

            foreach (KeyValuePair<string, object> items in query) {
                if (items.Value != null) {
                    queryString += string.Format("{0}={1}&", items.Key, WWW.EscapeURL(items.Value.ToString()));
                }
            }
            foreach (KeyValuePair<string, string> items in Body) {
                if (items.Value != null) {
                    queryString += string.Format("{0}={1}&", items.Key, WWW.EscapeURL(items.Value.ToString()));
                }
            }

            return queryString;
        }

        /// <summary>
        /// Checks once per frame with Time.time, so the timeout follows Time.timeScale; a Timeout
        /// of 0 or less waits until the download is done. Example: start 3.0 with Timeout 10
        /// disposes on the first frame after 13.0.
        /// </summary>
        private IEnumerator _timeout()
        {
            var startTime = Time.time;
            while (!disposed && !www.isDone) {
                if (Timeout > 0f && Time.time - startTime > Timeout) {
                    Dispose();
                    break;
                }
                yield return null;
            }
            // Waits one more frame after the loop ends, before _httpRequest reads the result.
            yield return null;
        }

        private string BaseUrl;
        private MonoBehaviour caller;
        private string Url;
        private WWW www;
        private bool disposed;
        private IPlatform platform;
        private SdkConfig sdkConfig;
    }
}
