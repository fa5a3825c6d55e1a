/*
 * Builds an in-memory shop catalogue of randomly generated items for one user and serves it as an
 * observable. The constructor creates one candidate for each shop id from 1001 to 1300. Each
 * candidate gets a random master record and a random buying history, only the items the matcher
 * accepts are kept, and they are stored once in a ShufflableItemCollection. Every GetAllAsync call
 * returns that same collection. All randomness comes from UnityEngine.Random, so two constructions
 * give different catalogues.
 */
using System;
using System.Linq;
using Assets.Scripts.Application.Menu.Item;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Shop
{
		public class DummyItemRepository : IShopItemRepository
		{
				readonly IItemCollection items;

				public DummyItemRepository(IShopUser user, IItemMatcher matcher)
				{
						if (user == null) {
								throw new ArgumentNullException("user");
						}
						if (matcher == null) {
								throw new ArgumentNullException("matcher");
						}

						// Enumerable.Range(1, 300) yields 1 to 300, so shop ids run from 1001 to
						// 1300; the matcher filter runs on the fully built Item.
						items = new ShufflableItemCollection(
								Enumerable
										.Range(1, 300)
										.Select(x => new ShopItemId(1000 + x))
										.Select(x => MakeRandomItem(x, user))
										.Where(matcher.IsMatch)
										.ToArray());
				}

				public IObservable<IItemCollection> GetAllAsync()
				{
						// Observable.Return emits the stored collection once and completes, so no
						// new items are generated per call.
						return Observable.Return(items);
				}

				static Item MakeRandomItem(ShopItemId shopItemId, IShopUser user)
				{
						return new Item(
								MakeRandomMaster(shopItemId),
								MakeRandomHistory(shopItemId),
								user);
				}

				static MasterShopItem MakeRandomMaster(ShopItemId shopItemId)
				{
						// Integer UnityEngine.Random.Range excludes its upper bound, so Range(0,
						// 2) == 0 is an even split and Range(0, 5) == 0 is a one-in-five case;
						// limited stock is 1 to 3.
						var shopKind = UnityEngine.Random.Range(0, 2) == 0 ? Shops.NormalShop : Shops.KakeraShop;
						var saleSchedule = MakeRandomSaleSchedule();
						var stockCount = (UnityEngine.Random.Range(0, 5) == 0)
								? StockCount.Unlimited
								: new StockCount(UnityEngine.Random.Range(1, 4));
						// Half of the items hold an ordinary item whose id is the shop id plus
						// 1000000 (1001 becomes 1001001); the rest hold a card with id 1 to 159.
						var contentId = (UnityEngine.Random.Range(0, 2) == 0)
								? new ContentId(new ItemId(shopItemId.Value + 1000000))
								: new ContentId(new CardId(UnityEngine.Random.Range(1, 160)));
						// The price is a multiple of 100 from 100 to 1500, and a card master is
						// built only when the content resolves to a non-default card id, otherwise
						// MasterCard.Empty is used.
						return new MasterShopItem(
								shopItemId,
								shopKind,
								GetCurrencyKindFromShopKind(shopKind),
								UnityEngine.Random.Range(1, 16) * 100,
								1,
								string.Format(@"ダミーアイテム_{0:0000}", shopItemId.Value),
								MakeRandomText(20),
								MakeRandomText(20) + "\n" + saleSchedule,
								saleSchedule,
								stockCount,
								MakeRandomResaleSettings(stockCount),
								UnityEngine.Random.Range(0, 2) == 0 ? ShopItemFlags.None : ShopItemFlags.ShopOnly,
								contentId,
								5200001000,
								UnityEngine.Random.Range(0, 5) == 0,
								(contentId.ToCardId() != default(CardId)) ? MakeRandomMasterCard(contentId.ToCardId()) : MasterCard.Empty,
								new ShopItemOrder(shopItemId.Value));
				}

				/// <summary>
				/// Ties the currency to the shop kind; any kind other than the two handled throws.
				/// </summary>
				static Currencies GetCurrencyKindFromShopKind(Shops shopKind)
				{
						switch (shopKind) {
						case Shops.NormalShop:
								return Currencies.Diamond;
						case Shops.KakeraShop:
								return Currencies.Kakera;
						default:
								throw new ArgumentException("Unexpected shop kind: " + shopKind);
						}
				}

				static string MakeRandomText(int length)
				{
						// Draws each of the length characters independently from the 62 letters
						// and digits, so MakeRandomText(20) gives a 20-character string.
						return string.Join(
								string.Empty,
								Enumerable
										.Range(0, length)
										.Select(a => "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789".Substring(
												UnityEngine.Random.Range(0, "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789".Length), 1)).ToArray());
				}

				static SaleSchedule MakeRandomSaleSchedule()
				{
						// The sale window ends either at a random moment up to 30 days (2,592,000
						// seconds) after now or at a fixed far-future date; daily hours and
						// weekdays are each left unrestricted half the time.
						return new SaleSchedule(
								new Range<DateTime>(
										new DateTime(2016, 1, 1),
										UnityEngine.Random.Range(0, 2) == 0
												? MakeRandomDateTime(DateTime.Now, 30 * 24 * 60 * 60)
												: new DateTime(2100, 1, 1)),
								UnityEngine.Random.Range(0, 2) == 0
										? new Range<TimeSet>(TimeSet.MinValue, TimeSet.MaxValue)
										: MakeRandomTimeSet(),
								UnityEngine.Random.Range(0, 2) == 0
										? WeekdayMask.Always
										: MakeRandomWeekdayMask());
				}

				static Range<TimeSet> MakeRandomTimeSet()
				{
						// begin is 0 to 22, so the window is one hour ending no later than 23:00;
						// a roll of 22 gives 22:00 to 23:00.
						var begin = UnityEngine.Random.Range(0, 23);
						return new Range<TimeSet>(
								new TimeSet(begin, 0, 0),
								new TimeSet(begin + 1, 0, 0));
				}

				static WeekdayMask MakeRandomWeekdayMask()
				{
						// Sets exactly one of seven bits; a roll of 3 gives 1 << 3 = 8.
						return (WeekdayMask)(1 << UnityEngine.Random.Range(0, 7));
				}

				static DateTime MakeRandomDateTime(DateTime reference, int rangeSeconds)
				{
						return reference.AddSeconds(UnityEngine.Random.Range(0, rangeSeconds));
				}

				static ResaleSettings MakeRandomResaleSettings(StockCount stockCount)
				{
						// Unlimited stock never sells out, so it never gets a resale rule.
						if (stockCount.IsUnlimited) {
								return ResaleSettings.NoResale;
						}

						// Range(0, 3) yields 0, 1 or 2, each a third of the time; the interval
						// case draws minutes from 4320 up to 5759.
						switch (UnityEngine.Random.Range(0, 3)) {
						case 0:
								return ResaleSettings.NoResale;
						case 1:
								return ResaleSettings.ResaleAtNextDay;
						case 2:
								return new ResaleSettings(TimeSpan.FromMinutes(UnityEngine.Random.Range(3 * 24 * 60, 4 * 24 * 60)));		// From 3 days to 4days
						default:
								throw new System.InvalidOperationException();
						}
				}

				static MasterCard MakeRandomMasterCard(CardId cardId)
				{
						// Only the attribute, two numbers (40 to 80 in steps of 10, and 1000 to
						// 8999) and the skill texts are random; the other fields are defaults.
						return new MasterCard(
								cardId,
								default(MemberId),
								0,
								GetRandomCardAttribute(),
								UnityEngine.Random.Range(4, 9) * 10,
								UnityEngine.Random.Range(1000, 9000),
								new MasterSkill(MakeRandomText(12), MakeRandomText(20), new SpriteName("Skill-Skill_20")),
								default(MasterBonusEffect),
								default(MasterBonusEffect)
						);
				}

				static CardAttributes GetRandomCardAttribute()
				{
						var all = new[] { CardAttributes.Red, CardAttributes.Green, CardAttributes.Blue, CardAttributes.Yellow, CardAttributes.Purple };
						return all[UnityEngine.Random.Range(0, all.Length)];
				}

				static ShopBuyingHistory MakeRandomHistory(ShopItemId shopItemId)
				{
						// boughtCount is 0 to 3; when it is positive the last purchase falls
						// within the past three days, otherwise the time is default(DateTime).
						var boughtCount = UnityEngine.Random.Range(0, 4);
						return new ShopBuyingHistory(
								shopItemId,
								boughtCount,
								boughtCount > 0 ? MakeRandomDateTime(DateTime.Now.AddDays(-3), 3 * 24 * 60 * 60) : default(DateTime));
				}
		}
}
