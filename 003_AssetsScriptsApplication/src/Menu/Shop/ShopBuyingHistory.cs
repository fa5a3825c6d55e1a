using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// How often the user has bought one shop entry since its stock last came back, and when last.
	/// </summary>
	public class ShopBuyingHistory
	{
		private readonly ShopItemId shopItemId;
		private readonly ReactiveProperty<long> boughtCount;
		private DateTime lastBoughtDateTime;

		public ShopBuyingHistory(ShopItemId shopItemId) : this(shopItemId, 0L, default(DateTime)) { }

		public ShopBuyingHistory(ShopItemId shopItemId, long boughtCount, DateTime lastBoughtDateTime)
		{
			this.shopItemId = shopItemId;
			this.boughtCount = new ReactiveProperty<long>(boughtCount);
			this.lastBoughtDateTime = lastBoughtDateTime;
		}

		public ShopItemId ShopItemId { get { return shopItemId; } }

		public DateTime LastBoughtDateTime { get { return lastBoughtDateTime; } }

		/// <summary>
		/// Emits the current count first, then each change.
		/// </summary>
		public IObservable<long> ObserveBoughtCount()
		{
			return boughtCount;
		}

		/// <summary>
		/// Counts one purchase made now.
		/// </summary>
		public void UpdateHistory()
		{
			lastBoughtDateTime = AppTimeUtil.Now;
			boughtCount.Value++;
		}

		/// <summary>
		/// The stock came back: nothing counts as bought any more.
		/// </summary>
		public void ResetHistory()
		{
			boughtCount.Value = 0L;
		}
	}
}
