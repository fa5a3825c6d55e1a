using System;
using System.Collections;
using System.IO;
using Sollevik;
using Stubs;
using UnityEngine;
using Xunit;

namespace Games.Tests.Story
{
    // The platform bridge's stand-in server for one test, the game started: the bridge SDK's
    // settings point at it, frames keep real time so that requests answer within the SDK's
    // timeouts, and the AWS SDK of the action log is pointed at it too.
    sealed class BridgeWorld : IDisposable
    {
        readonly string resourcesFolder = EngineLoop.ResourcesFolder;

        public readonly GameServer Server = GameServer.Start();

        public BridgeWorld()
        {
            GameStart.Ensure();
            var folder = Path.Combine(Path.GetTempPath(), "story-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var settings = File.ReadAllText(Path.Combine(resourcesFolder, "sollevik-sdk.json"));
            File.WriteAllText(Path.Combine(folder, "sollevik-sdk.json"), settings.Replace("{", "{ \"bridgeUrl\": \"" + Server.BaseUrl + "\","));
            EngineLoop.ResourcesFolder = folder;
            SdkConfig.Dispose();
            Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL", Server.BaseUrl);
            EngineLoop.Paced = true;
        }

        /// <summary>Runs frames until done says so; false if the frames ran out first.</summary>
        public static bool Wait(Func<bool> done, int frames = 900)
        {
            return EngineLoop.RunUntil(done, frames);
        }

        public static void Run(IEnumerator coroutine)
        {
            new GameObject("test").AddComponent<ServiceObject>().StartCoroutine(coroutine);
        }

        /// <summary>Signs this device in through the bridge SDK, as the title screen does.</summary>
        public Session SignIn()
        {
            Session session = null;
            Error error = null;
            Sollevik.Service.GetService<IAuthorizationService>().AuthorizeWithDevice(string.Empty, s => session = s, () => { }, e => error = e);
            Assert.True(Wait(() => session != null || error != null));
            Assert.Null(error);
            return session;
        }

        public void Dispose()
        {
            EngineLoop.Paced = false;
            EngineLoop.ResourcesFolder = resourcesFolder;
            SdkConfig.Dispose();
            Server.Dispose();
        }
    }
}
