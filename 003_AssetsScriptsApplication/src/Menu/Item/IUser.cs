/*
 * User state for the item menu: oshimen id, dear points per member, and observable leaf, item
 * status, per-item count and removal.
 */
using System;
using Assets.Scripts.Application.Menu.Shop;
using UniRx;

namespace Assets.Scripts.Application.Menu.Item
{
	public interface IUser
	{
		MemberId GetOshimenId();

		DearPoint GetDearPointByMemberId(MemberId memberId);

		IObservable<Leaf> ObserveLeaf();

		IObservable<ItemStatus> ObserveItem();

		IObservable<long> ObserveItemCount(ItemId itemId);

		IObservable<Unit> ObserveItemRemoved (ItemId itemId);
	}
}
