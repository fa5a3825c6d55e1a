using Assets.Scripts.Application;
using Firebase.Messaging;
using Games.Tests.Menus2;
using UnityEngine;
using Xunit;

namespace Games.Tests.Story
{
    // The device's push token as the messaging SDK hands it to the game: posted to the game server
    // once the master data and the player are loaded, while the server's switch allows it.
    public class PushTokenTests
    {
        [Fact]
        public void AReceivedPushTokenIsPostedToTheGameServer()
        {
            using (var world = new MenusWorld(s => MenusWorld.AddConstant(s, "enable_fcm_token_sending", "true")))
            {
                PushNotify.Instance.OnTokenReceived(null, new TokenReceivedEventArgs("device-token-1"));

                Assert.True(EngineLoop.RunUntil(() => { lock (world.Server.State) return world.Server.State.FcmToken == "device-token-1"; }, 600));
            }
        }

        [Fact]
        public void NoPushTokenIsPostedWhileTheServersSwitchIsOff()
        {
            using (var world = new MenusWorld(s => MenusWorld.AddConstant(s, "enable_fcm_token_sending", "false")))
            {
                PushNotify.Instance.OnTokenReceived(null, new TokenReceivedEventArgs("device-token-2"));

                Assert.False(EngineLoop.RunUntil(() => { lock (world.Server.State) return world.Server.State.FcmToken != null; }, 600));
            }
        }
    }
}
