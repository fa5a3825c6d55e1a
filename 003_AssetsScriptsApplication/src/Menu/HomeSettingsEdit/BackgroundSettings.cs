/*
 * Keeps the id of the background in use as a ReactiveProperty and exposes the background list of
 * the collection. It changes the id only after the select service finishes, so subscribers see the
 * new id once the change has gone through.
 */
using System;
using Assets.Scripts.Application.Menu.Item;
using UniRx;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    public class BackgroundSettings
    {
        public BackgroundSettings(BackgroundId currentBackgroundId, BackgroundCollection backgroundCollection,
            ISelectBackgroundService service)
        {
            if (backgroundCollection == null)
            {
                throw new ArgumentNullException("backgroundCollection");
            }
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }

            usedBackground.Value = currentBackgroundId;

            this.backgroundCollection = backgroundCollection;
            this.service = service;
        }


        public IObservable<MasterBackground> ObserveBackgrounds()
        {
            return backgroundCollection.ObserveBackgrounds();
        }


        public IObservable<BackgroundId> ObserveUsedBackgroundId()
        {
            return usedBackground;
        }


        /// <summary>
        /// Maps the used id to its master entry. Ids not in the collection are skipped rather than
        /// looked up, so an unknown id emits nothing.
        /// </summary>
        public IObservable<MasterBackground> ObserveUsedBackground()
        {
            return ObserveUsedBackgroundId()
                .WhereWithState(backgroundCollection, (id, collection) => collection.Contains(id))
                .SelectWithState(backgroundCollection, (id, collection) => collection.GetById(id));
        }


        /// <summary>
        /// The stored id is updated only on completion. If the service call errors, DoOnCompleted
        /// does not run and the used background stays as it was.
        /// </summary>
        public IObservable<Unit> UseBackgroundAsync(BackgroundId backgroundId)
        {
            return service
                .SelectBackgroundAsync(backgroundId)
                .DoOnCompleted(() => usedBackground.Value = backgroundId);
        }


        private readonly BackgroundCollection backgroundCollection;
        private readonly ISelectBackgroundService service;

        /// <summary>
        /// Starts at default and is set in the constructor. As a ReactiveProperty it replays its
        /// current value to each new subscriber.
        /// </summary>
        private readonly ReactiveProperty<BackgroundId> usedBackground = new ReactiveProperty<BackgroundId>();
    }
}
