using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UniRx;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    /// <summary>
    /// A fixed snapshot of photos to choose from, as BackgroundCollection is of backgrounds.
    /// </summary>
    public class PhotoCollection
    {
        private readonly ReadOnlyCollection<MasterPhoto> collection;

        public PhotoCollection(IEnumerable<MasterPhoto> photos)
        {
            if (photos == null) throw new ArgumentNullException("photos");
            collection = new ReadOnlyCollection<MasterPhoto>(photos.ToArray());
        }

        public bool Contains(PhotoId id)
        {
            return collection.Any(x => x.PhotoId == id);
        }

        /// <summary>
        /// Throws ArgumentException for an unknown id.
        /// </summary>
        public MasterPhoto GetById(PhotoId id)
        {
            if (!Contains(id))
            {
                throw new ArgumentException("Photo `" + id + "` is not found.");
            }
            return collection.First(x => x.PhotoId == id);
        }

        /// <summary>
        /// Each photo in order, then completes.
        /// </summary>
        public IObservable<MasterPhoto> ObservePhotos()
        {
            return Observable.Merge(collection.Select(Observable.Return));
        }
    }
}
