using System;
using System.Collections;
using App.Service.SollevikBridge;
using Assets.Scripts.Application;
using Assets.Scripts.Application.Service;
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
            Run(UserService.RequestGetUserLoad(true));
            Assert.NotNull(UserService.StoredData);
        }

        static void Reset(GameState state)
        {
            state.Data = GameState.NewUser(GameState.UserOpen, MasterData.LastTutorialStep);
            state.Master = MasterData.Build();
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
        }
    }
}
