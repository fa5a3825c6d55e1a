using System;
using System.Collections;
using System.IO;
using System.Reflection;
using App.Service.SollevikBridge;
using Assets.Scripts.Application;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Build;
using Games.Tests.Story;
using Sollevik;
using Stubs;
using UnityEngine;
using Xunit;

namespace Games.Tests.Menus2
{
    // The game signed in to the game server's stand-in as the title does it: the device's session
    // from the bridge, the API token, the master data and the user's data, each through the game's
    // own services. setup changes the server's state (its master or the user) before the game
    // loads them.
    sealed class MenusWorld : IDisposable
    {
        readonly BridgeWorld bridge = new BridgeWorld();

        public GameServer Server { get { return bridge.Server; } }

        readonly string dataFolder = EngineLoop.DataFolder;

        public MenusWorld(Action<GameState> setup = null)
        {
            // A device of its own: its save data and master cache start empty.
            EngineLoop.DataFolder = Path.Combine(Path.GetTempPath(), "menus2-tests", Guid.NewGuid().ToString("N"));
            LocalSaveData.Instance.LoadLocalSaveData();
            Storage.Instance.Initialize();
            StartSequence();
            if (setup != null)
            {
                lock (Server.State)
                {
                    setup(Server.State);
                }
            }
            if (Authorization.Session == null)
            {
                Run(Authorization.RequestAutorizeWithDevice());
            }
            else
            {
                // The device signed in once a process; this server knows its session.
                Server.State.SessionId = Authorization.Session.SessionId;
            }
            BuildInfomation.Instance.Api.Domain = Server.BaseUrl;
            Run(AppHttpClient.RequestToken());
            Run(MasterCacher.Instance.DownloadMaster());
            Run(UserService.RequestGetUserLoad());
            Assert.NotNull(UserService.StoredData);
        }

        /// <summary>
        /// The game's Sequence, whose queue runs the game's requests one after another, without the
        /// boot sequence its Start would enter: the behaviour is left disabled and its queue started
        /// alone.
        /// </summary>
        static void StartSequence()
        {
            var sequence = new GameObject("Sequence").AddComponent<Sequence>();
            sequence.enabled = false;
            var queue = typeof(Sequence).GetMethod("UpdateHttpRequet", BindingFlags.Instance | BindingFlags.NonPublic);
            sequence.StartCoroutine((IEnumerator)queue.Invoke(sequence, null));
        }

        /// <summary>Runs a coroutine of the game's to its end.</summary>
        public static void Run(IEnumerator coroutine, int frames = 900)
        {
            var done = false;
            var host = new GameObject("menus2-test").AddComponent<ServiceObject>();
            host.StartCoroutine(Finish(coroutine, () => done = true));
            Assert.True(BridgeWorld.Wait(() => done, frames), "the coroutine did not end");
        }

        static IEnumerator Finish(IEnumerator coroutine, Action done)
        {
            yield return coroutine;
            done();
        }

        public void Dispose()
        {
            bridge.Dispose();
            EngineLoop.Reset();
            EngineLoop.DataFolder = dataFolder;
        }
    }
}
