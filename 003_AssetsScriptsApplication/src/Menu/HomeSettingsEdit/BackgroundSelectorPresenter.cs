/*
 * Wires a background selector UI to BackgroundSettings with UniRx streams. It previews the
 * background in use and adds one list element per background from the settings. It records the
 * clicked background in a local ReactiveProperty and applies it through the settings when the
 * decide event fires. Every subscription, including those made per element and per apply call,
 * goes into one CompositeDisposable, so Dispose tears the whole wiring down.
 */
using System;
using UniRx;
using UnityEngine.EventSystems;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    public class BackgroundSelectorPresenter
        : IDisposable
    {
        public BackgroundSelectorPresenter(IBackgroundSelector backgroundSelector, BackgroundSettings backgroundSettings)
        {
            if (backgroundSelector == null)
            {
                throw new ArgumentNullException("backgroundSelector");
            }
            if (backgroundSettings == null)
            {
                throw new ArgumentNullException("backgroundSettings");
            }

            // Keeps the preview in step with the background in use. ObserveUsedBackground drops
            // ids missing from the collection, so nothing is previewed for them.
            backgroundSettings
                .ObserveUsedBackground()
                .Select(x=>x.FullSizeResourceId)
                .SubscribeWithState(backgroundSelector, (x, ui) =>
                {
                    ui.SetPreview(x);
                })
                .AddTo(compositeDisposable);

            // Holds the last clicked background id. Its initial default value means nothing has
            // been picked yet, and the chains below filter it out.
            var decided = new ReactiveProperty<BackgroundId>();

            backgroundSettings
                .ObserveBackgrounds()
                .SubscribeWithState4(backgroundSelector, decided, backgroundSettings, compositeDisposable, (x, ui, id, settings, disposables) =>
                {
                    ui
                        .AddAsync()
                        .SubscribeWithState5(ui, x, id, settings, disposables, (element, _ui, _background, _property, _settings, d) =>
                        {
                            // Each added element gets its own content presenter, which is disposed
                            // together with the presenter's subscriptions.
                            new BackgroundContentPresenter(element, x).AddTo(d);

                            element
                                .ObserveClicked()
                                .SubscribeWithState3(_background, _property, _ui, (_, __background, __property, __ui) =>
                                {
                                    __property.Value = __background.BackgroundId;
                                    __ui.SetPreview(__background.FullSizeResourceId);
                                })
                                .AddTo(d);

                            // Marks this element as selected whenever the id in use equals its
                            // own. That includes the id already in use when the element is added,
                            // because the ReactiveProperty replays its current value on subscribe.
                            _settings
                                .ObserveUsedBackgroundId()
                                .WhereWithState(_background.BackgroundId, (_x, __id) => _x == __id)
                                .SubscribeWithState2(_ui, element, (_, __ui, __e) =>
                                {
                                    __ui.SelectElement(__e);
                                })
                                .AddTo(d);
                        })
                        .AddTo(disposables);
                })
                .AddTo(compositeDisposable);

            // Pairs decide events with the picked id and applies Item2 of each pair. First then
            // Repeat take a single value, complete and resubscribe, so each pass of the chain
            // makes one apply call.
            backgroundSelector
                .ObserveDecide()
                .Mix(decided.Where(x=>x != default(BackgroundId)))
                .Select(x=>x.Item2)
                .First()
                .Repeat()
                .SubscribeWithState2(backgroundSettings, compositeDisposable, (id, settings, d) =>
                {
                    settings
                        .UseBackgroundAsync(id)
                        .Subscribe()
                        .AddTo(d);
                })
                .AddTo(compositeDisposable);

            // Sets the decide button state. The first used id seeds the stream so the state is set
            // before any click. When the paired ids are equal, deciding would change nothing, so
            // the button is disabled.
            decided
                .Where(x => x != default(BackgroundId))
                .Merge(backgroundSettings.ObserveUsedBackgroundId().First())
                .Mix(backgroundSettings.ObserveUsedBackgroundId())
                .SubscribeWithState(backgroundSelector, (x, ui) =>
                {
                    if (x.Item1 == x.Item2)
                    {
                        ui.DisableButtonToDecide();
                    }
                    else
                    {
                        ui.EnableButtonToDecide();
                    }
                })
                .AddTo(compositeDisposable);
        }

        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();

        public void Dispose()
        {
            compositeDisposable.Dispose();
        }
    }
}
