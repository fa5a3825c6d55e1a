using System;
using JetBrains.Annotations;
using UniRx;

namespace Assets.Scripts.Application.Menu.Item
{
	/// <summary>
	/// Puts each item the user holds on the list, and takes it off again once none is left.
	/// </summary>
	public class ItemListPresenter : IDisposable
	{
		private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();

		public ItemListPresenter([NotNull] IItemList list, [NotNull] IUser user, [NotNull] IMasterItemRepository masterItemRepository, [NotNull] IItemUsingService usingService, [NotNull] IItemSellingService sellingService)
		{
			if (list == null) throw new ArgumentNullException("list");
			if (user == null) throw new ArgumentNullException("user");
			if (masterItemRepository == null) throw new ArgumentNullException("masterItemRepository");
			if (usingService == null) throw new ArgumentNullException("usingService");
			if (sellingService == null) throw new ArgumentNullException("sellingService");

			user.ObserveItem()
				.Where(x => masterItemRepository.Contains(x.ItemId))
				.Subscribe(x =>
				{
					var element = list.AddElement();
					var presenter = new ItemDisplayPresenter(element, user, masterItemRepository.GetByItemId(x.ItemId), usingService, sellingService)
						.AddTo(compositeDisposable);
					// The row goes once its running operation (the sale of the last one) has ended.
					user.ObserveItemRemoved(x.ItemId).Take(1).SelectMany(_ => presenter.ObserveIdle()).Subscribe(_ =>
					{
						presenter.Dispose();
						list.RemoveElement(element);
					}).AddTo(compositeDisposable);
				})
				.AddTo(compositeDisposable);
		}

		public void Dispose()
		{
			compositeDisposable.Dispose();
		}
	}
}
