using System;
using System.Collections;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Service;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// Buys a shop item once the user has confirmed it: an item priced in real money through the
	/// store's payment, any other from the server's shop. An unconfirmed or failed purchase ends
	/// with an error.
	/// </summary>
	public class BuyingService : IBuyingService
	{
		private readonly IBuyingConfirmer buyingConfirmer;
		private readonly IPurchaseConfirmer purchaseConfirmer;

		public BuyingService(IBuyingConfirmer buyingConfirmer, IPurchaseConfirmer purchaseConfirmer)
		{
			if (buyingConfirmer == null) throw new ArgumentNullException("buyingConfirmer");
			if (purchaseConfirmer == null) throw new ArgumentNullException("purchaseConfirmer");
			this.buyingConfirmer = buyingConfirmer;
			this.purchaseConfirmer = purchaseConfirmer;
		}

		public IObservable<Unit> BuyItemAsync(IShopUser user, IItem item)
		{
			if (user == null) throw new ArgumentNullException("user");
			if (item == null) throw new ArgumentNullException("item");

			if (item.Price.Money > Money.Zero)
			{
				// The store's payment asks for the confirmation itself, then bills the product.
				return Observable.Defer(() => SingletonBehaviour<IAPManager>.Instance.ShowPayment(
					item.ItemId.Value,
					null,
					() => purchaseConfirmer.ConfirmAsync(item)));
			}
			return buyingConfirmer.ConfirmAsync(item, user)
				.Last()
				.ContinueWith(_ => Observable.FromCoroutine(() => BuyCoroutine(item.ItemId)));
		}

		private static IEnumerator BuyCoroutine(ShopItemId itemId)
		{
			yield return ShopService.RequestShopBuy(itemId.Value);
			if (ShopService.ShopResult == null)
			{
				throw new InvalidOperationException("Buying shop item " + itemId + " failed.");
			}
		}
	}
}
