/*
 * Shop-side user: Diamond, Leaf and Kakera balances, async buying and diamond purchase, and
 * streams for balances, per-ContentId counts and maxima, and bought items.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IShopUser
	{
		Diamond Diamond { get; }

		Leaf Leaf { get; }

		Kakera Kakera { get; }

		IObservable<Unit> BuyAsync(IItem item);
		
		IObservable<Unit> PurchaseDiamondAsync ();

		IObservable<Diamond> ObserveDiamond();

		IObservable<Leaf> ObserveLeaf();

		IObservable<Kakera> ObserveKakera();

		IObservable<long> ObserveNumberOfContents(ContentId contentId);

		IObservable<long> ObserveMaxNumberOfContents(ContentId contentId);

		IObservable<IItem> ObserveItemBought();
		
		/// <summary>
		/// Overload keyed by ShopItemId that yields Unit rather than the IItem.
		/// </summary>
		IObservable<Unit> ObserveItemBought(ShopItemId itemId);
    }
}
