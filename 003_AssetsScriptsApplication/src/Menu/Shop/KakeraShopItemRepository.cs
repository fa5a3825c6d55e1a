using System;
using System.Collections.Generic;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// The kakera shop shows a changing selection of its entries, which the user can refresh.
	/// </summary>
	public class KakeraShopItemRepository : ShopItemRepositoryBase
	{
		public KakeraShopItemRepository(IShopUser user, IItemMatcher matcher)
			: base(user, matcher) { }

		protected override IObservable<IItemCollection> CreateCollectionAsync(IEnumerable<Item> items)
		{
			return Observable.Return(new ShufflableItemCollection(items) as IItemCollection);
		}
	}
}
