using System;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Application.Menu.Shop;
using Assets.Scripts.Application.Service;
using UniRx;
using UnityEngine;
using Assets.Scripts.Application;
using Assets.Scripts.Application.Dialog;
using Games.Tests.Menus2;
using Object = UnityEngine.Object;
using Xunit;
using Authorization = App.Service.SollevikBridge.Authorization;

namespace Games.Tests.Menus
{
    // The shop as its root joins it: the user and the items on sale from the master data (the
    // stand-in's story key with those of the test) and the user's data, a purchase confirmed in its window and sent to the server, a product for money
    // sent to the store instead.
    public class ShopTests
    {
        const long Drink = 20, DrinkForCoins = 11, CoinsForMoney = 12;

        static void Stock(Stubs.GameState state)
        {
            var master = state.Master;
            master.item.Add(new Quanonia.Item { id = Drink, type = 3, name = "drink", value = 10 });
            master.reward.Add(new Quanonia.Reward { id = 900, type = 1, reward_id = Drink, quantity = 1 });
            master.shop.Add(new Quanonia.Shop { id = DrinkForCoins, sort_id = 2, type = 1, pay = 3, price = 50, reward_id = 900, open_week = -1, name = "drink" });
            master.shop.Add(new Quanonia.Shop { id = CoinsForMoney, sort_id = 1, type = 1, pay = 8, price = 120, product_id = "coin_100", reward_id = 900, open_week = -1, name = "coins" });
            state.Data.currency = new Dorvatro.Currency { free_coin = 30, pay_coin = 100, total_coin = 130 };
        }

        [Fact]
        public void AnItemIsBoughtWithCoins()
        {
            using (new MenusWorld(Stock))
            {
                var window = ScreenParts.Prefab<BuyingConfirmationWindow>(
                    "buttonToConfirm", ScreenParts.Button("Confirm"), "buttonToCancel", ScreenParts.Button("Cancel"));
                var service = new BuyingService(new BuyingConfirmer(window.gameObject), new PurchaseConfirmer(ScreenParts.Prefab<PurchaseConfirmationWindow>().gameObject));
                IShopUser user = null;
                new ShopUserRepository(service).GetAsync().Subscribe(x => user = x);
                var items = ShopItems(user).ToList();
                Assert.Equal(new[] { Stubs.MasterData.StoryKeyShopId, CoinsForMoney, DrinkForCoins }, items.Select(x => x.ItemId.Value));

                var bought = false;
                user.BuyAsync(items[2]).Subscribe(_ => { }, () => bought = true);
                ScreenParts.Tap("BuyingConfirmationWindow", "Confirm");
                Assert.True(EngineLoop.RunUntil(() => bought, 900));
                var coins = UserService.StoredData.currency;
                Assert.Equal(new[] { 0L, 80L, 80L }, new[] { coins.free_coin, coins.pay_coin, coins.total_coin });
                Assert.Equal(1, UserService.StoredData.item.Single(x => x.item_id == Drink).quantity);
            }
        }

        [Fact]
        public void AProductForMoneyConfirmedIsRefusedUnpaid()
        {
            using (new MenusWorld(state => { Stock(state); state.Birthmonth = "2001-04"; }))
            {
                // The store's requests carry the bridge's session, which another server's tests may hold,
                // and the store keeps the age it verified: the game signs in afresh, as after a soft reset.
                typeof(Authorization).GetProperty("Session").SetValue(null, null);
                MenusWorld.Run(Authorization.RequestAutorizeWithDevice());
                Assets.Scripts.Application.DesignPattern.SingletonBehaviour<IAPManager>.Instance.SoftReset();
                // The SDK's handler object, made once a process, goes with every engine reset.
                if (GameObject.Find("PurchaseHandler") == null) new GameObject("PurchaseHandler").AddComponent<Sollevik.PurchaseHandler>();
                using (ScreenParts.Dialogs())
                {
                    var service = new BuyingService(new BuyingConfirmer(ScreenParts.Prefab<BuyingConfirmationWindow>().gameObject),
                        new PurchaseConfirmer(ScreenParts.Prefab<PurchaseConfirmationWindow>("buttonToConfirm", ScreenParts.Button("Confirm")).gameObject));
                    IShopUser user = null;
                    new ShopUserRepository(service).GetAsync().Subscribe(x => user = x);
                    var product = ShopItems(user).Single(x => x.ItemId.Value == CoinsForMoney);

                    var paid = Games.Tests.Core.CoreWorld.Server.State.PaidCurrency;
                    user.BuyAsync(product).Subscribe();
                    ScreenParts.Tap("PurchaseConfirmationWindow", "Confirm");
                    PaymentFinishedDialog finished = null;
                    Assert.True(EngineLoop.RunUntil(() => (finished = Object.FindObjectOfType<PaymentFinishedDialog>()) != null, 1800));
                    // The store refuses the receipt as unpaid: the payment ends on its cancel notice, and no coins come.
                    Assert.True(finished.transform.Find("cancel").gameObject.activeSelf);
                    Assert.Equal(130, UserService.StoredData.currency.total_coin);
                    Assert.Equal(paid, Games.Tests.Core.CoreWorld.Server.State.PaidCurrency);
                }
            }
        }

        [Fact]
        public void AnItemOfLimitedStockSellsOutAndOneOffItsWeekdayIsNotListed()
        {
            using (new MenusWorld(state =>
            {
                Stock(state);
                state.Master.shop.Single(x => x.id == DrinkForCoins).stock = 1;
                var tomorrow = (long)AppTimeUtil.Now.AddDays(1).DayOfWeek;
                state.Master.shop.Add(new Quanonia.Shop { id = 13, sort_id = 3, type = 1, pay = 3, price = 5, reward_id = 900, open_week = tomorrow, name = "tomorrow" });
            }))
            {
                var service = new BuyingService(new BuyingConfirmer(ScreenParts.Prefab<BuyingConfirmationWindow>(
                    "buttonToConfirm", ScreenParts.Button("Confirm")).gameObject), new PurchaseConfirmer(ScreenParts.Prefab<PurchaseConfirmationWindow>().gameObject));
                IShopUser user = null;
                new ShopUserRepository(service).GetAsync().Subscribe(x => user = x);
                var items = ShopItems(user);
                Assert.Equal(new[] { Stubs.MasterData.StoryKeyShopId, CoinsForMoney, DrinkForCoins }, items.Select(x => x.ItemId.Value));

                var drink = items[2];
                var stock = StockCount.Unlimited;
                drink.ObserveStockCount().Subscribe(x => stock = x);
                Assert.Equal(1, stock.Value);
                var bought = false;
                user.BuyAsync(drink).Subscribe(_ => { }, () => bought = true);
                ScreenParts.Tap("BuyingConfirmationWindow", "Confirm");
                Assert.True(EngineLoop.RunUntil(() => bought, 900));
                Assert.True(stock.IsZero);
            }
        }

        [Fact]
        public void ASoldOutItemComesBackAfterItsIntervalEachTimeAndItsCountdownEndsWithIt()
        {
            using (new MenusWorld(Stock))
            {
                var service = new BuyingService(new BuyingConfirmer(ScreenParts.Prefab<BuyingConfirmationWindow>().gameObject), new PurchaseConfirmer(ScreenParts.Prefab<PurchaseConfirmationWindow>().gameObject));
                IShopUser user = null;
                new ShopUserRepository(service).GetAsync().Subscribe(x => user = x);
                // One drink in stock, back two seconds after it was bought; each purchase counted in its history.
                var master = new MasterShopItem(new ShopItemId(DrinkForCoins), Shops.NormalShop, Currencies.Diamond, 50, 1, "drink", null, null, default(SaleSchedule),
                    new StockCount(1), new ResaleSettings(TimeSpan.FromSeconds(2)), ShopItemFlags.None, new ContentId(new Assets.Scripts.Application.Menu.ItemId(Drink)), 0, true, default(MasterCard), new ShopItemOrder(2));
                var history = new ShopBuyingHistory(master.ShopItemId);
                var item = new Item(master, history, user);
                var stock = StockCount.Unlimited;
                item.ObserveStockCount().Subscribe(x => stock = x);
                for (int sale = 0; sale < 2; sale++)
                {
                    history.UpdateHistory();
                    Assert.True(stock.IsZero);
                    Assert.True(EngineLoop.RunUntil(() => !stock.IsZero, 300));
                }
                // Disposed while it counts down, its ticker stops.
                history.UpdateHistory();
                var timeToResale = Games.Tests.Puzzle.PuzzleWorld.Private<ReactiveProperty<Assets.Scripts.Application.Menu.Shop.Time>>(item, "timeToResale");
                var left = timeToResale.Value;
                item.Dispose();
                EngineLoop.RunFrames(300);
                Assert.Equal(left, timeToResale.Value);
            }
        }

        /// <summary>The items the normal shop lists, as its root asks for them.</summary>
        static IItem[] ShopItems(IShopUser user)
        {
            var repository = (IShopItemRepository)typeof(ShopRootBase).GetMethod("GetShopItemRepository", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { Shops.NormalShop, user });
            IItemCollection collection = null;
            repository.GetAllAsync().Subscribe(x => collection = x);
            Assert.True(EngineLoop.RunUntil(() => collection != null, 900));
            var items = new System.Collections.Generic.List<IItem>();
            collection.ObserveItem().Subscribe(items.Add);
            return items.ToArray();
        }
    }
}
