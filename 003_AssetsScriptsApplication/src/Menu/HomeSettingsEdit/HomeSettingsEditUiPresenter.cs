/*
 * Binds HomeSettings to the edit UI through three presenters: the member display, the photo
 * selector and the background selector. All three go into one CompositeDisposable, so a single
 * Dispose tears them down together. The member display presenter expects an IOshimenEditingStatus,
 * which the nested adapter provides by describing a list that holds just the one member from
 * HomeSettings.
 */
using System;
using Assets.Scripts.Application.Menu.Oshiselect;
using JetBrains.Annotations;
using UniRx;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    public class HomeSettingsEditUiPresenter : IDisposable
    {
        readonly CompositeDisposable compositeDisposable = new CompositeDisposable();

        public HomeSettingsEditUiPresenter([NotNull] IHomeSettingsEditUi homeSettingsEditUi,
            [NotNull] HomeSettings homeSettings)
        {
            if (homeSettingsEditUi == null)
            {
                throw new ArgumentNullException("homeSettingsEditUi");
            }

            if (homeSettings == null)
            {
                throw new ArgumentNullException("homeSettings");
            }

            new OshimenDisplayPresenter(
                homeSettingsEditUi,
                new AdapterForOshimenDisplay(homeSettings.Oshimen))
                .AddTo(compositeDisposable);

            new PhotoSelectorPresenter(
                homeSettingsEditUi.PhotoSelector,
                homeSettings.PhotoSettings)
                .AddTo(compositeDisposable);

            new BackgroundSelectorPresenter(
                homeSettingsEditUi.BackgroundSelector,
                homeSettings.BackgroundSettings)
                .AddTo(compositeDisposable);
        }

        public void Dispose()
        {
            compositeDisposable.Dispose();
        }

        /// <summary>
        /// Fixed single-member editing status. Calls with that member's id succeed without changing
        /// anything, and any other id throws InvalidOperationException. For example, with MemberId
        /// 12, SelectMemberById(12) returns and SelectMemberById(13) throws; with FakeMember the
        /// only accepted id is 0.
        /// </summary>
        class AdapterForOshimenDisplay : IOshimenEditingStatus
        {
            readonly IMember oshimen;

            public AdapterForOshimenDisplay(IMember oshimen)
            {
                if (oshimen == null)
                {
                    throw new ArgumentNullException("oshimen");
                }

                this.oshimen = oshimen;
            }

            public IObservable<Unit> ChangeOshimenAsync(long memberId)
            {
                if (memberId == oshimen.MemberId)
                {
                    return Observable.ReturnUnit();
                }

                throw new InvalidOperationException();
            }

            public long GetSelectedMemberId()
            {
                return oshimen.MemberId;
            }

            public IMember GetSelectedMember()
            {
                return oshimen;
            }

            public void SelectMemberById(long memberId)
            {
                if (memberId == oshimen.MemberId)
                {
                    return;
                }

                throw new InvalidOperationException();
            }

            public IMember GetMemberById(long memberId)
            {
                if (memberId == oshimen.MemberId)
                {
                    return oshimen;
                }

                throw new InvalidOperationException();
            }

            public IObservable<TimeSpan> ObserveIntervalToChange()
            {
                // Never emits, so no change interval is ever reported.
                return Observable.Never<TimeSpan>();
            }

            public IObservable<int> ObserveMemberCount()
            {
                // The count is fixed at 1, matching the single member that EnumerateMembers
                // yields.
                return Observable.Return(1);
            }

            public IObservable<IMember> ObserveMember()
            {
                return Observable.Return(oshimen);
            }

            public IObservable<IMember> ObserveMemberAdded()
            {
                return Observable.Never<IMember>();
            }

            public IObservable<IMember> ObserveMemberRemoved()
            {
                return Observable.Never<IMember>();
            }

            public IObservable<IMember> ObserveOshimen()
            {
                return Observable.Return(oshimen);
            }

            public IObservable<IMember> ObserveMemberSelected()
            {
                return Observable.Return(oshimen);
            }

            public System.Collections.Generic.IEnumerable<IMember> EnumerateMembers()
            {
                yield return oshimen;
            }
        }
    }
}
