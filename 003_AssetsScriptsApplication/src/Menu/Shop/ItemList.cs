/*
 * Puts the shop's item list in the scene behind IItemList. Adding and removing displays is passed
 * to a scrolling handler that is set up with the serialized serial in Awake. A single
 * remaining-time value drives both the refresh button's mode and the countdown. The refresh clicks
 * are exposed as observables, which never fire when no button is assigned.
 */
using System;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// The shop's scrolling list of items, with the countdown to the next free refresh and the
	/// refresh button: free once the countdown is over, charged before.
	/// </summary>
	public class ItemList : MonoBehaviour, IItemList
	{
		[SerializeField]
		private ItemListScrollingHandler scrollingHandler;

		[SerializeField]
		private string serial = string.Empty;

		[SerializeField]
		private ButtonToRefresh buttonToRefresh;

		[SerializeField]
		private TimeDisplay timeToGetUpdate;

		private void Awake()
		{
			if (scrollingHandler != null)
			{
				// Setup runs before any presenter can add displays, because these are added after
				// the scene is loaded.
				scrollingHandler.Setup(serial);
			}
		}

		public IItemDisplay AddItemDisplay()
		{
			if (scrollingHandler == null)
			{
				// Adding throws because the caller needs a display back. Removing only skips when
				// there is no handler.
				throw new InvalidOperationException("Scrolling handler is not set.");
			}
			return scrollingHandler.Add();
		}

		public void RemoveItemDisplay(IItemDisplay itemDisplay)
		{
			if (scrollingHandler != null)
			{
				scrollingHandler.Remove(itemDisplay);
			}
		}

		public void RemoveAllItemDisplays()
		{
			if (scrollingHandler != null)
			{
				scrollingHandler.RemoveAll();
			}
		}

		public void SetTimeToGetUpdate(TimeSpan value)
		{
			if (buttonToRefresh != null)
			{
				// For example, 90 seconds left sets the button to charged refresh and shows a
				// 90-second countdown. Zero or a negative value sets it to free refresh and hides
				// the countdown.
				if (value > TimeSpan.Zero) { buttonToRefresh.SetModeAsCharge(); } else { buttonToRefresh.SetModeAsFree(); }
			}
			if (timeToGetUpdate != null)
			{
				timeToGetUpdate.SetTime(value);
				if (value > TimeSpan.Zero) { timeToGetUpdate.Show(); } else { timeToGetUpdate.Hide(); }
			}
		}

		public IObservable<Unit> ObserveRefreshByFree()
		{
			return buttonToRefresh != null ? buttonToRefresh.ObserveRefreshByFree() : Observable.Never<Unit>();
		}

		public IObservable<Unit> ObserveRefreshWithCharge()
		{
			return buttonToRefresh != null ? buttonToRefresh.ObserveRefreshWithCharge() : Observable.Never<Unit>();
		}
	}
}
