/*
 * Binds a photo selector UI to PhotoSettings. It previews the used photo, adds one element per
 * photo, and keeps the clicked photo as a pending choice in a local ReactiveProperty. Pressing
 * decide asks the settings to use that choice. The same pending value also sets the decide button,
 * which is disabled while the choice matches the used photo. Every subscription, including those
 * per element, goes into one CompositeDisposable that Dispose releases.
 */
using Assets.Scripts.Application.Menu.Common;
using System;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public class PhotoSelectorPresenter : IDisposable
	{
		private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();

		public PhotoSelectorPresenter(IPhotoSelector photoSelector, PhotoSettings photoSettings)
		{
			if (photoSelector == null) throw new ArgumentNullException ("photoSelector");
			if (photoSettings == null) throw new ArgumentNullException ("photoSettings");
			// The pending choice starts at default(PhotoId), which means nothing is picked, and
			// both streams that read it filter that value out.
			var property = new ReactiveProperty<PhotoId> ();
			photoSettings.ObserveUsedPhoto ().SubscribeWithState (photoSelector, (x, ui) => ui.SetPreviewResourceId (x.FullSizeResourceId)).AddTo (compositeDisposable);
			photoSettings.ObservePhotos ().SubscribeWithState4 (photoSelector, property, photoSettings, compositeDisposable, (x, ui, id, settings, disposables) => {
				ui.AddAsync ().SubscribeWithState5 (ui, x, id, settings, disposables, (element, _ui, _photo, _property, _settings, d) => {
					new PhotoContentPresenter (element, x).AddTo (d);
					// A click only changes the pending choice and the preview; nothing is saved
					// until decide.
					element.ObserveClicked ().SubscribeWithState3 (_photo, _property, _ui, (_, __photo, __property, __ui) => {
						__property.Value = __photo.PhotoId;
						__ui.SetPreviewResourceId (__photo.FullSizeResourceId);
					}).AddTo (d);
					// The used id is a ReactiveProperty, so its current value is replayed and the
					// matching element is selected as soon as it is added.
					_settings.ObserveUsedPhotoId().WhereWithState(_photo.PhotoId, (_x, __id) => _x == __id).SubscribeWithState2(_ui, element, (_, __ui, __e) => __ui.SelectElement (__e)).AddTo (d);
				}).AddTo (disposables);
			}).AddTo (compositeDisposable);
			// First then Repeat handles one decide, then resubscribes for the next one. Because
			// the save is added to compositeDisposable, disposing the presenter also ends a save
			// still in flight.
			photoSelector.ObserveDecide ().Mix (property.Where(x => x != default(PhotoId)), Unit.Default, default(PhotoId), true).Select (x => x.Item2).First ().Repeat().SubscribeWithState2 (photoSettings, compositeDisposable, (id, settings, d) => {
				settings.UsePhotoAsync (id).Subscribe ().AddTo (d);
			}).AddTo (compositeDisposable);
			// The candidate stream is seeded with the current used id, so the button state is set
			// before any click. For example, with used id 5, a click on 5 disables decide and a
			// click on 7 enables it; once 7 is saved, it is disabled again.
			property.Where(x => x != default(PhotoId)).Merge (photoSettings.ObserveUsedPhotoId ().First ()).Mix (photoSettings.ObserveUsedPhotoId(), default(PhotoId), default(PhotoId), true).SubscribeWithState (photoSelector, (x, ui) => {
				if (x.Item1 == x.Item2)
				ui.DisableButtonToDecide ();
				else
				ui.EnableButtonToDecide ();
			}).AddTo (compositeDisposable);
		}

		public void Dispose()
		{
			compositeDisposable.Dispose ();
		}
	}
}
