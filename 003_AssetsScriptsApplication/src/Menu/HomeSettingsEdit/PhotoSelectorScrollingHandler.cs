/*
 * Hands out photo elements for a scrolling list that reuses components. Add returns a relay at
 * once and points it at whichever component becomes bound to the relay's guid. It clears that
 * reference when the component is released, so callers keep one stable object while components
 * come and go.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public class PhotoSelectorScrollingHandler : ContentSelectorScrollingHandler<IPhotoContent>
	{
		public override IPhotoContent Add ()
		{
			var guid = AddInternal ();
			var relay = new PhotoContentRelay();
			// These subscriptions live as long as the handler, not the relay; both match events by
			// the guid from AddInternal.
			ObserveUnuseElement ().WhereWithState (guid, (x, _id) => x.Guid == _id).SubscribeWithState (relay, (_, r) => r.ClearReference ()).AddTo (this);
			ObserveUsingElement ().WhereWithState (guid, (x, _id) => x.Guid == _id).SubscribeWithState (relay, (x, r) => r.SetReference (x.Component)).AddTo (this);
			AddFlush ();
			return relay;
		}

		protected override IElementRelay MakeRelay ()
		{
			return new PhotoContentRelay ();
		}

		private class PhotoContentRelay : ElementRelay, IPhotoContent
		{
			public void SetThumbnailId (ThumbnailId value)
			{
				SetActionAndResolve ("thumbnailId", x => x.SetThumbnailId (value));
			}
		}
	}
}
