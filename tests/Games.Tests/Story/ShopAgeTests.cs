using Assets.Scripts.Application;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;
using Xunit;

namespace Games.Tests.Story
{
    // The shop's age check as the payment screen runs it: the bridge's verified birth month tells
    // whether the player is an adult.
    public class ShopAgeTests
    {
        [Fact]
        public void TheVerifiedBirthMonthTellsAnAdult()
        {
            using (var world = new BridgeWorld())
            {
                world.SignIn();
                lock (world.Server.State) world.Server.State.Birthmonth = "2001-04";
                var shop = new GameObject("shop").AddComponent<IAPManager>();
                shop.SoftReset();
                Assert.False(shop.IsAdult());

                shop.ShowPayment().Subscribe(_ => { }, e => { });

                try
                {
                    Assert.True(BridgeWorld.Wait(() => IAPManager.IsAgeVerified));
                    Assert.True(shop.IsAdult());
                }
                finally
                {
                    // The payment screen goes on to its dialogs, which need the scene's prefabs:
                    // the shop is closed, and the masks it put on the screen taken off.
                    Object.Destroy(shop.gameObject);
                    EngineLoop.RunFrame();
                    SharedInteractableMask.MaskOff(InteractableMask.Connecting);
                    ObjectScreenMask.LoadingObjectOff(ScreenMask.Connecting);
                }
            }
        }
    }
}
