/*
 * Keeps the id of the photo in use as a reactive value and exposes the photo collection. Observers
 * get the used photo's master data. The used photo changes only through the select service, and
 * the local id follows once the service completes.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public class PhotoSettings
	{
		/// <summary>
		/// Being a ReactiveProperty, it replays its current value to each new subscriber and skips
		/// repeated equal values.
		/// </summary>
		private readonly ReactiveProperty<PhotoId> currentUsedPhotoId = new ReactiveProperty<PhotoId>(default(PhotoId));

		private readonly PhotoCollection photoCollection;
		private readonly ISelectPhotoService service;

		public PhotoSettings(PhotoId currentUsedPhotoId, PhotoCollection photoCollection, ISelectPhotoService service)
		{
			if (photoCollection == null) throw new ArgumentNullException ("photoCollection");
			if (service == null) throw new ArgumentNullException ("service");
			this.currentUsedPhotoId.Value = currentUsedPhotoId;
			this.photoCollection = photoCollection;
			this.service = service;
		}

		public IObservable<PhotoId> ObserveUsedPhotoId()
		{
			return currentUsedPhotoId;
		}

		public IObservable<MasterPhoto> ObserveUsedPhoto()
		{
			// Ids missing from the collection, such as the default id, are dropped rather than
			// looked up.
			return ObserveUsedPhotoId().WhereWithState(photoCollection, (id, collection) => collection.Contains(id)).SelectWithState (photoCollection, (id, collection) => collection.GetById(id));
		}

		public IObservable<MasterPhoto> ObservePhotos()
		{
			return photoCollection.ObservePhotos ();
		}

		public IObservable<Unit> UsePhotoAsync(PhotoId photoId)
		{
			// Nothing happens until this is subscribed. The local id is set only on completion, so
			// a failed request leaves the used photo unchanged.
			return service.SelectPhotoAsync (photoId).DoOnCompleted (() => currentUsedPhotoId.Value = photoId);
		}
	}
}
