using Assets.Scripts.Application;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests.Story
{
    // The shop's age check as the payment screen runs it: the bridge's verified birth month tells
    // whether the player is an adult; with none on record, the age dialog registers one.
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
                    Assert.True(EngineLoop.RunUntil(() => IAPManager.IsAgeVerified, 900));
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

        [Fact]
        public void WithNoBirthMonthOnRecordTheShopsAgeDialogRegistersTheOneEntered()
        {
            using (var world = new Menus2.MenusWorld(state => state.Birthmonth = null))
            {
                Core.CoreWorld.LoadCommonResources();
                var shop = new GameObject("shop").AddComponent<IAPManager>();
                shop.SoftReset();

                shop.ShowPayment().Subscribe(_ => { }, e => { });

                try
                {
                    AgeVerificationDialog dialog = null;
                    Assert.True(EngineLoop.RunUntil(() => (dialog = Object.FindObjectOfType<AgeVerificationDialog>()) != null, 900));
                    dialog.GetComponentInChildren<InputField>().text = "199001";
                    dialog.transform.Find("input/next").GetComponent<UIButton>().onClick.Invoke();
                    dialog.transform.Find("confirm/register").GetComponent<UIButton>().onClick.Invoke();
                    Assert.True(EngineLoop.RunUntil(() => IAPManager.IsAgeVerified, 900));
                    lock (world.Server.State) Assert.Equal("1990-01", world.Server.State.Birthmonth);
                }
                finally
                {
                    Object.Destroy(shop.gameObject);
                    EngineLoop.RunFrame();
                    SharedInteractableMask.MaskOff(InteractableMask.Connecting);
                    ObjectScreenMask.LoadingObjectOff(ScreenMask.Connecting);
                }
            }
        }
    }
}
