/*
 * Binds one member's data to one thumbnail. The member id is set once, and point totals, content
 * count, oshi status and unread-story count are pushed to the thumbnail each time the member's
 * observables emit. All subscriptions share one CompositeDisposable, so disposing the presenter
 * stops every update.
 */
using System;
using Assets.Scripts.Application.Menu.Icon.MemberThumbnails;
using UniRx;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public class MemberThumbnailPresenter : IDisposable
	{
		private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();

		public MemberThumbnailPresenter(IMemberThumbnail thumbnail, IMember member)
		{
			if (thumbnail == null)
			{
				throw new ArgumentNullException("thumbnail");
			}
			if (member == null)
			{
				throw new ArgumentNullException("member");
			}
			thumbnail.SetMemberId(member.MemberId);
			member.ObserveDearPointOfTotal().Subscribe(new Action<long>(thumbnail.SetDearPointOfTotal)).AddTo(this.compositeDisposable);
			member.ObserveDearPointOfCurrentSeason().Subscribe(new Action<long>(thumbnail.SetDearPointOfCurrentSeason)).AddTo(this.compositeDisposable);
			member.ObserveNumberOfContents().Subscribe(new Action<long>(thumbnail.SetNumberOfContents)).AddTo(this.compositeDisposable);
			member.ObserveChangedAsOshimen().Subscribe(delegate (Unit _)
			{
				thumbnail.ShowOshiIcon();
			}).AddTo(this.compositeDisposable);
			member.ObserveChangedAsNotOshimen().Subscribe(delegate (Unit _)
			{
				thumbnail.HideOshiIcon();
			}).AddTo(this.compositeDisposable);
			(from x in member.ObserveNumberOfUnreadStories()
			where x > 0
			select x).SubscribeWithState(thumbnail, delegate (long x, IMemberThumbnail ui)
			{
				// An unread count above zero shows the new icon, and zero or below hides it,
				// through two filtered subscriptions on the same observable.
				ui.ShowNewIcon();
			}).AddTo(this.compositeDisposable);
			(from x in member.ObserveNumberOfUnreadStories()
			where x <= 0
			select x).SubscribeWithState(thumbnail, delegate (long x, IMemberThumbnail ui)
			{
				ui.HideNewIcon();
			}).AddTo(this.compositeDisposable);
		}

		public void Dispose()
		{
			this.compositeDisposable.Dispose();
		}
	}
}
