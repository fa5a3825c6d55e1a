/*
 * Runs the item services against a world seeded with two kinds of item, waiting on the engine loop
 * rather than on real time. Operate subscribes to a service's DoAsync, taps the count window's
 * Decide and then the completion dialog's Close, and waits until the operation's observable
 * completes. Window builds the count window that both the using and selling flows take. The first
 * test uses one Cake and then sells the only Pin from a list row. The second clears the oshimen so
 * that the use is refused through a confirmation notice.
 */
using System;
using System.Linq;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Item;
using Assets.Scripts.Application.Menu.MenuRoot;
using Assets.Scripts.Application.Service;
using Games.Tests.Menus2;
using Stubs;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Games.Tests.Menus
{
    // An item used and one sold as the item menu joins them: the user's items from the master
    // data, the operation's window deciding the count, the request, then the completion dialog;
    // the last one sold from its row on the menu's list, which goes once the sale has ended.
    public class ItemTests
    {
        /// <summary>
        /// Aliases for two master data item ids; the quantities, points and leaves asserted below
        /// rest on those master entries.
        /// </summary>
        const long Cake = MasterData.DearPointItemId, Pin = MasterData.SellableItemId;

        /// <summary>
        /// Two Cakes and one Pin: using a Cake leaves 1, and selling the Pin leaves none, which
        /// removes its row.
        /// </summary>
        static void Items(GameState state)
        {
            state.Data.item.Add(new Dorvatro.Item { uid = state.Data.user.uid, item_id = Cake, quantity = 2 });
            state.Data.item.Add(new Dorvatro.Item { uid = state.Data.user.uid, item_id = Pin, quantity = 1 });
        }

        /// <summary>Runs an item operation: the window's count decided, then the completion dialog closed.</summary>
        static void Operate(IItemOperationService service, long itemId, string window, string dialog)
        {
            var done = false;
            var masters = new MasterItemRepository(new MasterEventRepository());
            // Only the completion callback sets done, so the wait at the end passes only once the
            // whole operation has finished.
            service.DoAsync(masters.GetByItemId(new ItemId(itemId))).Subscribe(_ => { }, () => done = true);
            // Decide is tapped before Close because the completion dialog comes only after the
            // count is decided.
            ScreenParts.Tap(window, "Decide");
            ScreenParts.Tap(dialog, "Close");
            Assert.True(EngineLoop.RunUntil(() => done, 900));
        }

        /// <summary>An operation's window: the count chosen on its slider or stepped by its buttons, then decided.</summary>
        static GameObject Window<T>() where T : Component
        {
            // Fills the window's serialized fields with a fresh slider and three buttons; the
            // Decide button's name is the one that Operate and the sale tap.
            return ScreenParts.Window<T>("countSlider", new GameObject("Slider", typeof(RectTransform)).AddComponent<Slider>(),
                "buttonToIncreaseCount", ScreenParts.Button("Increase"), "buttonToDecreaseCount", ScreenParts.Button("Decrease"),
                "buttonToDecide", ScreenParts.Button("Decide")).gameObject;
        }

        [Fact]
        public void AnItemUsedRaisesTheOshimensDearPointsAndTheLastOneSoldFromItsRowBringsLeaves()
        {
            using (new MenusWorld(Items))
            {
                var user = new User(UserService.StoredData, new MasterItemRepository(new MasterEventRepository()));
                Operate(new DearPointIncreaseItemUsingService(user, Window<DearPointIncreaseItemUsingWindow>(),
                        ScreenParts.Window<DearPointIncreaseItemUsingCompletionDialog>("buttonToClose", ScreenParts.Button("Close")).gameObject),
                    Cake, "DearPointIncreaseItemUsingWindow", "DearPointIncreaseItemUsingCompletionDialog");
                // Using one Cake brings the oshimen's dear points to 10, and the Cake count drops
                // from 2 to 1.
                Assert.Equal(10, user.GetDearPointByMemberId(user.GetOshimenId()).Value);
                Assert.Equal(1, UserService.StoredData.item.Single(x => x.item_id == Cake).quantity);

                var row = ScreenParts.Prefab<ItemDisplay>("buttonToSell", ScreenParts.Button("Sell")).gameObject;
                var list = ScreenParts.Prefab<ItemList>("elementPrefab", row);
                var menu = ScreenParts.Prefab<ItemRoot>("itemList", list, "prefabOfItemSellingWindow", Window<ItemSellingWindow>(),
                    "prefabOfItemSellingCompletionDialog", ScreenParts.Window<ItemSellingCompletionDialog>("buttonToClose", ScreenParts.Button("Close")).gameObject);
                // Both the list and the root are activated so that the root can fill the list with
                // one row for each item the user holds.
                list.gameObject.SetActive(true);
                menu.gameObject.SetActive(true);
                Assert.True(EngineLoop.RunUntil(() => list.transform.childCount == 2, 60));
                // The second row is taken to be the Pin's, in the order that Items added them.
                list.transform.GetChild(1).Find("Sell").GetComponent<GeneralButton>().EmurateClick();
                ScreenParts.Tap("ItemSellingWindow", "Decide");
                ScreenParts.Tap("ItemSellingCompletionDialog", "Close");
                // The sale is done once the Pin's row is gone, leaving 2 rows minus 1.
                Assert.True(EngineLoop.RunUntil(() => list.transform.childCount == 1, 900));
                Assert.Equal(40, UserService.User.leaf);
                Assert.DoesNotContain(UserService.StoredData.item, x => x.item_id == Pin && x.quantity > 0);
                // With both dialogs closed, no screen mask should be left over.
                Assert.Equal(ScreenMask.None, ObjectScreenMask.GetMask());
            }
        }
    
        [Fact]
        public void AnItemUsedWithNoOshimenIsRefusedBeforeItsWindowDecides()
        {
            // An oshimen id of 0 stands for no oshimen, so the dear point use has no member to
            // raise.
            using (new MenusWorld(state => { Items(state); state.Data.user.oshimen_id = 0; }))
            {
                using (ScreenParts.Dialogs())
                {
                    var user = new User(UserService.StoredData, new MasterItemRepository(new MasterEventRepository()));
                    Exception error = null;
                    // No Decide is tapped here; the error callback records how the operation
                    // ended.
                    new DearPointIncreaseItemUsingService(user, Window<DearPointIncreaseItemUsingWindow>(), ScreenParts.Window<DearPointIncreaseItemUsingCompletionDialog>().gameObject)
                        .DoAsync(new MasterItemRepository(new MasterEventRepository()).GetByItemId(new ItemId(Cake))).Subscribe(_ => { }, e => error = e);
                    ConfirmationDialog notice = null;
                    Assert.True(EngineLoop.RunUntil(() => (notice = Object.FindObjectOfType<ConfirmationDialog>()) != null, 300));
                    // Accepting the notice ends the operation with an error rather than a
                    // completion.
                    notice.transform.Find("ok").GetComponent<Button>().onClick.Invoke();
                    Assert.True(EngineLoop.RunUntil(() => error != null, 900));
                    Assert.IsType<OperationCancelError>(error);
                    // The refused use leaves both Cakes untouched.
                    Assert.Equal(2, UserService.StoredData.item.Single(x => x.item_id == Cake).quantity);
                }
            }
        }
}
}
