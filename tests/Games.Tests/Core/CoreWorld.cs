using System;
using System.Collections;
using System.IO;
using Assets.Scripts.Application;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Menu;
using Stubs;
using UnityEngine;
using UnityPlayer;
using Xunit;

namespace Games.Tests.Core
{
    // The game started as the player starts it, on a data folder of its own, against one game server
    // stand-in for the process (the bridge's session, once signed in, stays the game's for the
    // process): the first scene loaded and the title preloaded (storage, local save data).
    static class CoreWorld
    {
        static GameServer server;

        public static GameServer Server { get { return server ?? (server = GameServer.Start()); } }

        public static void Start()
        {
            EngineLoop.Reset();
            EngineLoop.DataFolder = Path.Combine(Path.GetTempPath(), "core-" + Path.GetRandomFileName());
            GameStart.Ensure();
            Player.PointAt(Server.BaseUrl);
            Player.LoadFirstScene();
            EngineLoop.RunFrames(10);
        }

        /// <summary>
        /// Runs frames until the title has loaded the common resources from the common bundle: the
        /// dialog root, the menu root, the common items and the atlases.
        /// </summary>
        public static void LoadCommonResources()
        {
            var common = MenuResourceManager.Instance;
            Assert.True(EngineLoop.RunUntil(() => common.ChibiCharacterMenuShadowOrg != null && AsyncLoadingManager.Instance.IsExistResidentLoadedData(common.CommonResourcePath, "PuzzleAtlas"), 600));
        }

        /// <summary>Runs a coroutine on Sequence, as the game's scenes do, until it ends.</summary>
        public static void Run(IEnumerator routine, int frames = 3600)
        {
            bool done = false;
            Sequence.Instance.StartCoroutine(Then(routine, () => done = true));
            Assert.True(EngineLoop.RunUntil(() => done, frames));
        }

        static IEnumerator Then(IEnumerator routine, Action after)
        {
            yield return routine;
            after();
        }
    }
}
