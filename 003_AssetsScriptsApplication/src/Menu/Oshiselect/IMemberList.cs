/*
 * Scrollable list of member thumbnails: a thumbnail creator is injected, and elements are added
 * asynchronously, removed, and scrolled to over a TimeSpan.
 */
using System;
using Assets.Scripts.Application.Menu.Icon.MemberThumbnails;
using Assets.Scripts.Application.Menu.Shop.ScrollList;
using UniRx;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public interface IMemberList
	{
		void UseMemberThumbnailCreator(IMemberThumbnailCreator memberThumbnailCreator);

		IObservable<IMemberThumbnail> AddAsync();

		void Remove(IMemberThumbnail element);

		void ScrollTo(IMemberThumbnail element, TimeSpan time);

		void ShowDearPointOfTotal();

		void ShowDearPointOfCurrentSeason();

		IObservable<int> ObserveNumberOfElements();

		/// <summary>
		/// Pairs with ImportPosition to save and later restore the list's scroll Position.
		/// </summary>
		Position ExportPosition();

		void ImportPosition(Position value);
	}
}
