/*
 * Holds the editing state for the first oshimen choice: a fixed member list, plus the selected
 * member and the chosen oshimen, both kept as reactive properties. Selection is local and
 * immediate. ChangeOshimenAsync goes through the injected changing service and records the oshimen
 * only after that call completes. The list never changes, so the add and remove streams never fire
 * and the change interval is always zero.
 */
namespace Assets.Scripts.Application.Menu.FirstOshiselect
{
    using UniRx;
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Assets.Scripts.Application.Menu.Oshiselect;

    public class OshimenEditingStatus : IOshimenEditingStatus
    {
        private readonly IChangingService changingService;

        private readonly ReadOnlyCollection<IMember> members;

        /// <summary>
        /// The sequence is copied into an array once, so a lazy query is enumerated a single time.
        /// A null sequence is passed through so the private constructor reports it.
        /// </summary>
        public OshimenEditingStatus(IChangingService changingService, IEnumerable<IMember> members)
            : this(changingService, members != null ? members.ToArray() : null)
        {
        }

        /// <summary>
        /// Field initializers run before either constructor body, so these properties already exist
        /// when the constructor sets the first selection.
        /// </summary>
        private readonly ReactiveProperty<IMember> selectedMember = new ReactiveProperty<IMember>(null);
        private readonly ReactiveProperty<IMember> oshimen = new ReactiveProperty<IMember>(null);

        private OshimenEditingStatus(IChangingService changingService, IMember[] members)
        {
            if (changingService == null)
            {
                throw new ArgumentNullException("changingService");
            }

            if (members == null)
            {
                throw new ArgumentNullException("members");
            }

            // A null element is rejected because lookups and ordering read each member's
            // properties.
            if (members.Contains(null))
            {
                throw new ArgumentException();
            }

            this.changingService = changingService;
            this.members = new ReadOnlyCollection<IMember>(members);
            // Starts with member id 1 selected. First throws if no such member exists, so the
            // selection is never left null after construction.
            selectedMember.Value = GetMemberById(1);
        }

        public IObservable<Unit> ChangeOshimenAsync(long memberId)
        {
            // The member lookup runs now, before the service call, so an unknown id throws here.
            // The oshimen is updated only when the service sequence completes, not when it fails.
            return changingService.ChangeAsync(GetMemberById(memberId))
                .DoOnCompleted(() => oshimen.Value = GetMemberById(memberId));
        }

        public long GetSelectedMemberId()
        {
            return GetSelectedMember().MemberId;
        }

        public IMember GetSelectedMember()
        {
            return selectedMember.Value;
        }

        public void SelectMemberById(long memberId)
        {
            selectedMember.Value = GetMemberById(memberId);
        }

        public IMember GetMemberById(long memberId)
        {
            // Throws InvalidOperationException when no member has the id; if ids repeat, the first
            // in list order wins.
            return members.First(x => x.MemberId == memberId);
        }

        public IObservable<TimeSpan> ObserveIntervalToChange()
        {
            return Observable.Return(TimeSpan.Zero);
        }

        public IObservable<int> ObserveMemberCount()
        {
            return Observable.Return(members.Count);
        }

        public IObservable<IMember> ObserveMember()
        {
            // Emits each member once; the members are sorted by Order before their single-value
            // sequences are merged.
            return Observable.Merge(
                members.OrderBy(x => x.Order).Select(Observable.Return)
            );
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
            return oshimen.Where(x => x != null);
        }

        public IObservable<IMember> ObserveMemberSelected()
        {
            return selectedMember.Where(x => x != null);
        }

        public IEnumerable<IMember> EnumerateMembers()
        {
            return members.AsEnumerable();
        }
    }
}
