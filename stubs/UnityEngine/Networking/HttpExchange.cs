// Stand-in for the Unity engine: the HTTP under UnityWebRequest and WWW, done for real through
// System.Net.Http in the background (file:// URLs read the file). The frame loop polls isDone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    internal sealed class HttpExchange
    {
        /// <summary>
        /// Redirects follow this handler's own rules, so a request's redirectLimit never reaches
        /// it, unlike Unity, which honours that limit.
        /// </summary>
        static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { UseCookies = false, AllowAutoRedirect = true })
        {
            Timeout = System.Threading.Timeout.InfiniteTimeSpan
        };

        static int inFlight;

        // Exchanges still running: while there are any, frames run at their real pace (EngineLoop).
        public static bool AnyInFlight { get { return Volatile.Read(ref inFlight) > 0; } }

        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        volatile bool done;

        public bool isDone { get { return done; } }
        public long status;
        public string statusLine;
        public byte[] body;
        public string error;
        public bool networkError;
        public readonly Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        static readonly string[] contentHeaders = { "Content-Type", "Content-Length", "Content-Encoding", "Content-Language", "Content-MD5", "Content-Disposition", "Expires", "Last-Modified" };

        public static HttpExchange Start(string url, string method, byte[] requestBody, IEnumerable<KeyValuePair<string, string>> requestHeaders, int timeoutSeconds)
        {
            var exchange = new HttpExchange();
            if (timeoutSeconds > 0) exchange.cancel.CancelAfter(TimeSpan.FromSeconds(timeoutSeconds));
            var headerList = requestHeaders.ToList();
            Interlocked.Increment(ref inFlight);
            Task.Run(() => exchange.Run(url, method, requestBody, headerList));
            return exchange;
        }

        async Task Run(string url, string method, byte[] requestBody, List<KeyValuePair<string, string>> requestHeaders)
        {
            try
            {
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || !url.Contains("://"))
                {
                    string path = url.Contains("://") ? new Uri(url).LocalPath : url;
                    body = await File.ReadAllBytesAsync(path, cancel.Token);
                    status = 0;
                    return;
                }
                var message = new HttpRequestMessage(new HttpMethod(method), url);
                if (requestBody != null) message.Content = new ByteArrayContent(requestBody);
                foreach (var header in requestHeaders)
                {
                    if (contentHeaders.Contains(header.Key, StringComparer.OrdinalIgnoreCase))
                    {
                        if (message.Content == null) message.Content = new ByteArrayContent(new byte[0]);
                        message.Content.Headers.Remove(header.Key);
                        message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                    else message.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
                using (var response = await client.SendAsync(message, cancel.Token))
                {
                    body = await response.Content.ReadAsByteArrayAsync(cancel.Token);
                    status = (long)response.StatusCode;
                    statusLine = "HTTP/" + response.Version.ToString(2) + " " + status + " " + response.ReasonPhrase;
                    foreach (var h in response.Headers.Concat(response.Content.Headers))
                        headers[h.Key] = string.Join(", ", h.Value);
                    headers["STATUS"] = statusLine;
                    if (status >= 400) error = statusLine;
                }
            }
            catch (OperationCanceledException)
            {
                networkError = true;
                error = cancel.IsCancellationRequested && !aborted ? "Request timeout" : "Request aborted";
            }
            catch (Exception e) when (e is HttpRequestException || e is IOException || e is UnauthorizedAccessException || e is UriFormatException || e is ArgumentException || e is InvalidOperationException)
            {
                networkError = true;
                error = e is HttpRequestException ? "Cannot connect to destination host" : e.Message;
            }
            finally
            {
                done = true;
                Interlocked.Decrement(ref inFlight);
            }
        }

        bool aborted;

        public void Abort()
        {
            aborted = true;
            cancel.Cancel();
        }
    }
}
