using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// Creates the shop user once from UserService and caches it in a ReplaySubject. Later
	/// subscribers get the same user, then completion. Defer delays the work until someone
	/// subscribes. If the user or stored data is still missing at that point, the subscription
	/// never emits, and a later subscription tries again.
	/// </summary>
	public class ShopUserRepository : IShopUserRepository
	{
		private readonly IBuyingService buyingService;

		private ReplaySubject<IShopUser> onGotShopUser;

		public ShopUserRepository(IBuyingService buyingService)
		{
			if (buyingService == null)
			{
				throw new ArgumentNullException("buyingService");
			}

			this.buyingService = buyingService;
		}

		public IObservable<IShopUser> GetAsync()
		{
			if (onGotShopUser != null)
			{
				return onGotShopUser;
			}

			return Observable.Defer(() => {
				// Checked again at subscription time, because several deferred observables can
				// exist before the first one creates the subject.
				if (onGotShopUser != null)
				{
					return onGotShopUser;
				}

				if (Service.UserService.User == null ||
				    Service.UserService.StoredData == null)
				{
					return Observable.Never<IShopUser>();
				}

				onGotShopUser = new ReplaySubject<IShopUser>();
				var user = new ShopUser(
					Service.UserService.User,
					Service.UserService.StoredData,
					buyingService,
					new PurchaseService(Service.UserService.StoredData)
				);
				onGotShopUser.OnNext(user);
				onGotShopUser.OnCompleted();
				return onGotShopUser;
			});
		}
	}
}
