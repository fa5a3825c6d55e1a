using System;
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
        public readonly GameServer Server = GameServer.Start();
        // The SDK's session before this world's sign-ins: the game's own, on the process's server
        // stand-in, given back at the end.
        readonly Session session;

        public BridgeWorld()
        {
            GameStart.Ensure();
            session = Sollevik.Service.GetService<IPlatform>().GetSession();
            // The SDK's handler objects live as long as the game; a test that reset the engine has
            // taken away the one the purchase service made.
            if (GameObject.Find("PurchaseHandler") == null)
            {
                new GameObject("PurchaseHandler").AddComponent<PurchaseHandler>();
            }
            SdkConfig.Config.BridgeUrl = Server.BaseUrl;
            Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL", Server.BaseUrl);
            EngineLoop.Paced = true;
        }

        /// <summary>Runs frames until done says so; false if the frames ran out first.</summary>
        public static bool Wait(Func<bool> done, int frames = 900)
        {
            return EngineLoop.RunUntil(done, frames);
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
            Sollevik.Service.GetService<IPlatform>().SetSession(session);
            SdkConfig.Dispose();
            Server.Dispose();
        }
    }
}
