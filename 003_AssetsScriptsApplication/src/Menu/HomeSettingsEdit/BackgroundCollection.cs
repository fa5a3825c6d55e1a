/*
 * Wraps a read-only snapshot of master backgrounds, with lookup by BackgroundId and an observable
 * that emits each background.
 */
namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using UnityEngine;
    using UniRx;

    public class BackgroundCollection
    {
        #region Constructor
        public BackgroundCollection(IEnumerable<MasterBackground> backgrounds)
        {
            if (backgrounds == null) {
                throw new ArgumentNullException("backgrounds");
            }
            // ToArray copies the sequence, so later changes to the source do not affect this
            // collection.
            this.collection = new ReadOnlyCollection<MasterBackground>(backgrounds.ToArray());
        }
        #endregion

        #region Fields
        readonly ReadOnlyCollection<MasterBackground> collection;
        #endregion

        #region Methods
        public bool Contains(BackgroundId id)
        {
            return this.collection.Any(x => x.BackgroundId == id);
        }

        public MasterBackground GetById(BackgroundId id)
        {
            if (this.Contains(id)) {
                // Both calls scan the collection in a straight line. If an id is duplicated, the
                // first match in the original order is returned.
                return this.collection.First(x => x.BackgroundId == id);
            }
            else {
                throw new ArgumentException("Background `" + id + "` is not found.");
            }
        }

        public IObservable<MasterBackground> ObserveBackgrounds()
        {
            // Each background becomes its own single-value observable, and merging them emits
            // every item in collection order, then completes.
            return Observable.Merge(this.collection.Select(Observable.Return));
        }
        #endregion
    }
}
