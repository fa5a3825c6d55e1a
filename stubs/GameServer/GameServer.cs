// Stand-in for the game's API server and for the platform bridge's server: a plain HTTP server on
// 127.0.0.1 that answers every path the game's services request (any other gets the error reply the game
// shows and moves on from). The game's API answers in the protocol's own
// encoding (ProtoSerializer), the bridge (paths under v1/, and its action log at the root) in JSON,
// both from GameState, the one user's state. Start it with GameServer.Start(port) (0 takes any free port), or alone with
// `dotnet run --project stubs/GameServer -- --port N`.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

namespace Stubs
{
    public sealed partial class GameServer : IDisposable
    {
        /// <summary>Levels of Pcommon.Error as the game's error sequences tell them apart.</summary>
        public const long LevelBackToAuth = 3, LevelDialogOnly = 6;

        static readonly ProtoSerializer Serializer = new ProtoSerializer();

        readonly HttpListener listener = new HttpListener();
        readonly List<KeyValuePair<string[], Func<Request, Reply>>> routes = new List<KeyValuePair<string[], Func<Request, Reply>>>();

        /// <summary>The one user; handlers run under lock (State), so a test locks it too while it changes it.</summary>
        public GameState State { get; } = new GameState();

        /// <summary>Where the game's API and the bridge are served, e.g. http://127.0.0.1:5123 (no trailing slash).</summary>
        public string BaseUrl { get; }

        GameServer(int port)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            BaseUrl = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(BaseUrl + "/");
            AddApiRoutes();
            AddMenuRoutes();
            AddMemberEventRoutes();
            AddPuzzleRoutes();
            AddEncoreRoutes();
            AddSaleRankingBirthdayRoutes();
            AddHomeFriendRoutes();
            AddBridgeRoutes();
            AddActionLogRoutes();
            AddDebugRoutes();
            AddUnlockHelperRoutes();
            listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "GameServer" }.Start();
        }

        public static GameServer Start(int port = 0)
        {
            return new GameServer(port);
        }

        public void Dispose()
        {
            listener.Close();
        }

        public static void Main(string[] args)
        {
            int index = Array.IndexOf(args, "--port");
            using (var server = Start(index >= 0 && index + 1 < args.Length ? int.Parse(args[index + 1]) : 0))
            {
                Console.WriteLine("Serving on " + server.BaseUrl + " (Ctrl+C or end of input stops it)");
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                new Thread(() => { while (Console.In.ReadLine() != null) { } stop.Set(); }) { IsBackground = true }.Start();
                stop.WaitOne();
            }
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                try
                {
                    Reply reply;
                    lock (State)
                    {
                        reply = Route(Request.Read(context.Request));
                    }
                    context.Response.StatusCode = reply.Status;
                    context.Response.ContentType = reply.ContentType;
                    foreach (var header in reply.Headers)
                        context.Response.Headers[header.Key] = header.Value;
                    context.Response.ContentLength64 = reply.Body.Length;
                    context.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
                    context.Response.Close();
                }
                catch (Exception e) when (e is HttpListenerException || e is IOException || e is ObjectDisposedException)
                {
                    // The client went away; the next request is served as usual.
                }
            }
        }

        void Add(string route, Func<Request, Reply> handler)
        {
            routes.Add(new KeyValuePair<string[], Func<Request, Reply>>(route.Split(' ', '/'), handler));
        }

        /// <summary>
        /// "GET resource/list/{platform}" matches GET resource/list/android and puts platform=android
        /// among the parameters. The bridge's PUT travels as a POST with _method=PUT.
        /// </summary>
        Reply Route(Request request)
        {
            bool bridge = request.Path.StartsWith("v1/") || request.Path == "";
            var method = request.Params["_method"] ?? request.Method;
            var segments = (method + "/" + request.Path).Split('/');
            foreach (var route in routes)
            {
                var pattern = route.Key;
                if (pattern.Length != segments.Length) continue;
                var captured = new NameValueCollection();
                int i = 0;
                for (; i < pattern.Length; i++)
                {
                    if (pattern[i].StartsWith("{")) captured[pattern[i].Trim('{', '}')] = segments[i];
                    else if (pattern[i] != segments[i]) break;
                }
                if (i < pattern.Length) continue;
                request.Params.Add(captured);
                try
                {
                    // Sign-in (cert) and the asset server's downloads need no token.
                    if (!bridge && request.Path != "cert" && pattern[1] != "android" && pattern[1] != "share" && request.Headers["X-Sollevik-App-Token"] != State.Token)
                        return ApiError(401, LevelBackToAuth, "invalid token", request.Path);
                    return route.Value(request);
                }
                catch (Exception e)
                {
                    // A malformed request is refused as a bad one.
                    var refusal = e as Refusal ?? new Refusal(400, bridge ? BridgeInvalidParameters : 400, e.Message);
                    return bridge ? BridgeError(refusal.Status, refusal.Code, refusal.Message)
                        : ApiError(refusal.Status, refusal.Status == 401 ? LevelBackToAuth : LevelDialogOnly, refusal.Message, request.Path);
                }
            }
            return bridge ? BridgeError(404, BridgeMethodNotFound, "no such method: " + request.Path)
                : ApiError(404, LevelDialogOnly, "not served by the stand-in", request.Path);
        }

        /// <summary>A reply in the game's API encoding, with the server's clock and master version.</summary>
        Reply Proto(object message, int status = 200)
        {
            using (var stream = new MemoryStream())
            {
                Serializer.Serialize(stream, message);
                var reply = new Reply(status, "application/x-protobuf", stream.ToArray());
                reply.Headers["X-Sollevik-Date"] = DateTimeOffset.UtcNow.Add(State.Clock).ToUnixTimeSeconds().ToString();
                reply.Headers["X-Sollevik-App-Version-Master"] = State.MasterVersion.ToString();
                return reply;
            }
        }

        Reply ApiError(int status, long level, string message, string path)
        {
            return Proto(new Pcommon.Error { code = status, level = level, msg = message, detail = path, ts = DateTimeOffset.UtcNow.ToUnixTimeSeconds() }, status);
        }

        /// <summary>A refused request: the route's caller turns it into the error reply of its side.</summary>
        sealed class Refusal : Exception
        {
            public readonly int Status, Code;
            public Refusal(int status, int code, string message) : base(message)
            {
                Status = status;
                Code = code;
            }
        }

        public sealed class Request
        {
            public string Method, Path, Body = "";
            public NameValueCollection Params, Headers;

            /// <summary>
            /// Path without the leading and doubled slashes some callers write ("/appointment/start")
            /// and without a production version prefix ("v1_2_3/"); query and form fields merged.
            /// </summary>
            public static Request Read(HttpListenerRequest raw)
            {
                var url = raw.RawUrl;
                int query = url.IndexOf('?');
                var path = string.Join("/", (query < 0 ? url : url.Substring(0, query)).Split('/').Where(s => s.Length > 0));
                var request = new Request
                {
                    Method = raw.HttpMethod,
                    Path = Regex.Replace(path, @"^v\d+(_\d+)+/", ""),
                    Params = HttpUtility.ParseQueryString(query < 0 ? "" : url.Substring(query + 1)),
                    Headers = raw.Headers,
                };
                if (raw.HasEntityBody)
                {
                    using (var reader = new StreamReader(raw.InputStream, Encoding.UTF8))
                        request.Body = reader.ReadToEnd();
                    if (!(raw.ContentType ?? "").StartsWith("application/x-amz-json")) request.Params.Add(HttpUtility.ParseQueryString(request.Body));
                }
                return request;
            }

            public string Text(string name)
            {
                var value = Params[name];
                if (value == null) throw new Refusal(400, 400, "missing parameter " + name);
                return value;
            }

            public long Long(string name)
            {
                long value;
                if (!long.TryParse(Text(name), out value)) throw new Refusal(400, 400, "not a number: " + name);
                return value;
            }
        }

        public sealed class Reply
        {
            public readonly int Status;
            public readonly string ContentType;
            public readonly byte[] Body;
            public readonly Dictionary<string, string> Headers = new Dictionary<string, string>();

            public Reply(int status, string contentType, byte[] body)
            {
                Status = status;
                ContentType = contentType;
                Body = body;
            }
        }
    }
}
