using System;
using System.Collections;
using System.Reflection;
using App.Service.SollevikBridge;
using Assets.Scripts.Application;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using Assets.Scripts.Application.Web.Deserializer;
using Games.Tests.Core;
using Stubs;
using UnityEngine;
using Xunit;

namespace Games.Tests.Menus2
{
    // The game started and signed in to the process's game server stand-in as the title does it:
    // the device's session from the bridge, the API token, the master data and the user's data,
    // each through the game's own services. The server starts from its default user and master;
    // setup changes them before the game loads them.
    sealed class MenusWorld : IDisposable
    {
        public GameServer Server { get { return CoreWorld.Server; } }

        public MenusWorld(Action<GameState> setup = null)
        {
            var state = Server.State;
            lock (state)
            {
                Reset(state);
                if (setup != null)
                {
                    setup(state);
                }
            }
            CoreWorld.Start();
            if (Authorization.Session == null)
            {
                Run(Authorization.RequestAutorizeWithDevice());
            }
            Run(AppHttpClient.RequestToken(true));
            Run(MasterCacher.Instance.DownloadMaster(false));
            FreshMasterLookups();
            Run(UserService.RequestGetUserLoad(true));
            Assert.NotNull(UserService.StoredData);
        }

        /// <summary>
        /// The game's master lookups last as long as the app: memos of the rows looked up, and the
        /// reward and passive skill lookups rebuilt by a refresh hooked on the master cacher the
        /// app started with. Each world here starts the app afresh (its singletons with it), so
        /// they are made afresh from the master just loaded.
        /// </summary>
        static void FreshMasterLookups()
        {
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static;
            ((IDictionary)typeof(MasterUtil).GetField("cache", Private).GetValue(null)).Clear();
            ((IDictionary)typeof(MasterUtil).GetField("missionTypeCache", Private).GetValue(null)).Clear();
            typeof(MasterUtil).GetMethod("RefreshRewardMasterCache", Private).Invoke(null, null);
            typeof(MasterUtil).GetMethod("RefreshPassiveSkillCache", Private).Invoke(null, null);
        }

        static void Reset(GameState state)
        {
            state.Data = GameState.NewUser(GameState.UserOpen, MasterData.LastTutorialStep);
            state.Master = MasterData.Build();
            state.OtherUsers.Clear();
            state.Challenges.Clear();
            state.Features.Clear();
            state.Dearpoints.Clear();
            state.StageScores.Clear();
            state.BirthFestivalsReceived.Clear();
            state.Clock = TimeSpan.Zero;
            state.Greetings.Clear();
        }

        /// <summary>Dates of master rows open from long ago to far ahead.</summary>
        public const string Past = "2000-01-01 00:00:00", Future = "2099-12-31 23:59:59";

        public static void AddConstant(GameState state, string key, string value)
        {
            state.Master.constant.Add(new Quanonia.Constant
            {
                id = state.Master.constant.Count + 1, key = key, value = value, priority = 1,
                open_date = Past, close_date = Future, open_time = "00:00:00", close_time = "00:00:00",
            });
        }

        /// <summary>
        /// Runs a request of the game's that the server refuses until the refusal reaches the game
        /// (its error sequence then waits on its dialog, and
        /// the game sends no other request: one refusal a test); gives the error the game reads from it.
        /// </summary>
        public static Pcommon.Error Refused(IEnumerator request)
        {
            Pcommon.Error error = null;
            Action<HttpClient, HttpClientErrorException> refused = (client, e) =>
                error = new ProtoBufferDeserializer().Deserialize<Pcommon.Error>(e.Request.downloadHandler.data);
            HttpClient.Error += refused;
            try
            {
                Sequence.Instance.StartCoroutine(request);
                Assert.True(EngineLoop.RunUntil(() => error != null, 3600));
            }
            finally
            {
                HttpClient.Error -= refused;
            }
            return error;
        }

        /// <summary>Runs a coroutine of the game's to its end.</summary>
        public static void Run(IEnumerator coroutine)
        {
            CoreWorld.Run(coroutine);
        }

        public void Dispose()
        {
            lock (Server.State)
            {
                Reset(Server.State);
            }
            EngineLoop.Reset();
            // A refused request left waiting on its error dialog never lifts its input masks.
            SharedInteractableMask.MaskClear();
        }
    }
}
