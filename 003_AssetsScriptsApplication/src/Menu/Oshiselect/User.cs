/*
 * Holds one player's menu state as reactive values: the oshimen id, the home background,
 * per-member dear points for the current season, and the time left until the oshimen may change
 * again. The constructor feeds storedData's last change date into a countdown timer. All of its
 * subscriptions go into one CompositeDisposable. After Dispose, every Observe method returns a
 * stream that never emits.
 */
using Assets.Scripts.Application.Menu.HomeSettingsEdit;
using Assets.Scripts.Application.Menu.Item;
using System;
using System.Collections.Generic;
using UniRx;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
    public class User : IUser, IDisposable
    {
        private readonly CompositeDisposable
            compositeDisposable = new CompositeDisposable();

        private readonly ReactiveProperty<BackgroundId>
            backgroundId = new ReactiveProperty<BackgroundId>();

        private readonly IDictionary<MemberId, ReactiveProperty<DearPoint>>
            currentSeasonDearPoints;

        private readonly ReactiveProperty<TimeSpan>
            intervalToChange = new ReactiveProperty<TimeSpan>(TimeSpan.Zero);

        private readonly ReactiveProperty<MemberId>
            oshimenId = new ReactiveProperty<MemberId>();

        public User(
            Proto.StoredData storedData,
            MemberId oshimenId,
            BackgroundId backgroundId,
            IDictionary<MemberId, DearPoint> currentSeasonDearPoints)
        {
            if (storedData == null)
            {
                throw new ArgumentNullException("storedData");
            }
            if (currentSeasonDearPoints == null)
            {
                throw new ArgumentNullException("currentSeasonDearPoints");
            }

            this.oshimenId.Value = oshimenId;
            this.backgroundId.Value = backgroundId;

            // Each point gets its own reactive property, so the caller's dictionary is copied
            // rather than watched. Later edits to that dictionary are not seen.
            this.currentSeasonDearPoints = new Dictionary<MemberId, ReactiveProperty<DearPoint>>();
            foreach (var kv in currentSeasonDearPoints)
            {
                this.currentSeasonDearPoints.Add(kv.Key, new ReactiveProperty<DearPoint>(kv.Value));
            }

            var lastChangedDateTimeProperty = new ReactiveProperty<DateTime>()
                .AddTo(compositeDisposable);
            // The stored date is emitted at once and then polled with ObserveEveryValueChanged, so
            // a later write to last_oshimen_date is picked up. Its first check repeats the same
            // value, which ReactiveProperty ignores. Empty strings are dropped. A malformed value
            // makes DateTime.Parse throw inside the stream.
            Observable.Return(storedData.user.last_oshimen_date)
                .Concat(storedData.ObserveEveryValueChanged(x => x.user.last_oshimen_date))
                .Where(x => !string.IsNullOrEmpty(x))
                .Select(DateTime.Parse)
                .SubscribeWithState(lastChangedDateTimeProperty, (x, p) => p.Value = x)
                .AddTo(compositeDisposable);

            // This one-element array is a mutable slot shared with the lambda. It holds the
            // running timer so that a newer date can cancel it.
            var timerHolder = new IDisposable[1];
            lastChangedDateTimeProperty
                .Where(x => x != default(DateTime))
                .SubscribeWithState3(intervalToChange, timerHolder, compositeDisposable, (lastChangedDateTime, property, taskHolder, disposables) =>
                {
                    // The previous countdown is cancelled first, so only one timer at a time
                    // writes to intervalToChange.
                    if (taskHolder[0] != null)
                    {
                        taskHolder[0].Dispose();
                        taskHolder[0] = null;
                    }
                    var now = AppTimeUtil.Now;
                    var currentDate = new DateTime(now.Year, now.Month, now.Day);
                    var lastChangedDate = new DateTime(
                        lastChangedDateTime.Year,
                        lastChangedDateTime.Month,
                        lastChangedDateTime.Day);
                    // A change made today or later means waiting until the next midnight: at 21:30
                    // the interval is 2h30m. A change on an earlier day gives zero, meaning a
                    // change is allowed now.
                    var intervalToChange = (lastChangedDate >= currentDate)
                        ? currentDate.AddDays(1) - now
                        : TimeSpan.Zero;

                    property.Value = intervalToChange;
                    // When the interval reaches zero it is reset to zero. The timer also joins the
                    // composite, so Dispose stops a pending countdown.
                    taskHolder[0] = Observable.Timer(intervalToChange)
                        .SubscribeWithState(property, (_, p) => p.Value = TimeSpan.Zero)
                        .AddTo(disposables);
                })
                .AddTo(compositeDisposable);
        }

        public void Dispose()
        {
            this.compositeDisposable.Dispose();
        }

        public bool IsOshimentSet()
        {
            // An id equal to default(MemberId) means that no oshimen is set.
            return this.oshimenId.Value != default(MemberId);
        }

        public MemberId GetOshimenId()
        {
            if (!IsOshimentSet())
            {
                throw new InvalidOperationException("Oshimen is not set.");
            }
            return this.oshimenId.Value;
        }

        public IObservable<MemberId> ObserveOshimenId()
        {
            if (this.compositeDisposable.IsDisposed)
            {
                return Observable.Never<MemberId>();
            }
            // The unset default id is filtered out, so subscribers only see real ids.
            return this.oshimenId
                .Where(x => x != default(MemberId));
        }

        public IObservable<TimeSpan> ObserveIntervalToChange()
        {
            if (this.compositeDisposable.IsDisposed)
            {
                return Observable.Never<TimeSpan>();
            }
            return this.intervalToChange;
        }

        public IObservable<BackgroundId> ObserveBackgroundId()
        {
            if (this.compositeDisposable.IsDisposed)
            {
                return Observable.Never<BackgroundId>();
            }
            return this.backgroundId;
        }

        public IObservable<DearPoint> ObserveDearPointInCurrentSeason(MemberId memberId)
        {
            if (this.compositeDisposable.IsDisposed)
            {
                return Observable.Never<DearPoint>();
            }
            // Members missing from the constructor's dictionary report a single zero that never
            // changes.
            if (!this.currentSeasonDearPoints.ContainsKey(memberId))
            {
                return Observable.Return(DearPoint.Zero);
            }
            return this.currentSeasonDearPoints[memberId];
        }
    }
}
