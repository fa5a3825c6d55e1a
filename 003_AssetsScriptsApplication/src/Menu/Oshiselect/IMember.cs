/*
 * Member model: fixed id, picture, order and profile, plus observable season and total dear
 * points, content and unread-story counts, state, and changes into or out of oshimen.
 */
using System;
using JetBrains.Annotations;
using UniRx;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public interface IMember
	{
		long MemberId { get; }

		PictureId PictureId { get; }

		MemberOrder Order { get; }

		MemberProfile Profile { get; }

		IObservable<long> ObserveDearPointOfCurrentSeason();

		IObservable<long> ObserveDearPointOfTotal();

		IObservable<long> ObserveNumberOfContents();

		IObservable<long> ObserveNumberOfUnreadStories();

		IObservable<MemberStates> ObserveState();

		IObservable<Unit> ObserveChangedAsOshimen();

		IObservable<Unit> ObserveChangedAsNotOshimen();
	}
}
