/*
 * Reads the stored shop stock again on each subscription and turns each entry into a
 * ShopBuyingHistory with its shop id, purchase count and last purchase time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Service;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// The user's purchases of shop entries, from the stored data's shop stock.
	/// </summary>
	public class BuyingHistoryRepository : IBuyingHistoryRepository
	{
		public IObservable<IEnumerable<ShopBuyingHistory>> GetBuyingHistoryAsync()
		{
			return Observable.Defer(() =>
			{
				var stocks = UserService.StoredData.shop_stock;
				return Observable.Return(stocks
					.Select(x =>
					{
						// A last_purchase_at that DateTime.TryParse cannot read becomes
						// default(DateTime), which is DateTime.MinValue, instead of failing the
						// whole list.
						DateTime lastPurchase;
						return new ShopBuyingHistory(
							new ShopItemId(x.shop_id),
							x.purchase_num,
							DateTime.TryParse(x.last_purchase_at, out lastPurchase) ? lastPurchase : default(DateTime));
					})
					.ToArray()
					.AsEnumerable());
			});
		}
	}
}
