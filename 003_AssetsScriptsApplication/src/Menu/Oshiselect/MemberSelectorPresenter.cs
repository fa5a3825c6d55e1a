/*
 * Builds thumbnails for the editing status's members in their order and keeps a map from member id
 * to thumbnail in step with additions and removals. A click is passed to the editing status as a
 * selection, and the status's selection events come back to mark the matching thumbnail. The
 * decide button's state is worked out again from the selected member, the favourite and the
 * remaining interval, and a decide click asks for the favourite to change. Every subscription
 * lives in one CompositeDisposable, which Dispose ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Menu.Icon.MemberThumbnails;
using UniRx;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
    /// <summary>
    /// Joins the member selector to the favourite member's editing status: a thumbnail clicked
    /// selects its member, the selected one is marked, and the decide button, open only while the
    /// selected member is not already the favourite and a change is allowed now, changes the
    /// favourite to her.
    /// </summary>
    public class MemberSelectorPresenter : IDisposable
    {
        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();
        private readonly Dictionary<long, IMemberThumbnail> thumbnails = new Dictionary<long, IMemberThumbnail>();

        public MemberSelectorPresenter(IMemberSelector memberSelector, IOshimenEditingStatus editingStatus)
        {
            if (memberSelector == null) { throw new ArgumentNullException("memberSelector"); }
            if (editingStatus == null) { throw new ArgumentNullException("editingStatus"); }

            // Each member asks for one thumbnail, and the map gains the entry only when that
            // thumbnail arrives, so a removal before then finds no entry and is ignored.
            Action<IMember> add = member => memberSelector.AddAsync().First().Subscribe(thumbnail =>
            {
                thumbnails[member.MemberId] = thumbnail;
                new MemberThumbnailPresenter(thumbnail, member).AddTo(compositeDisposable);
                thumbnail.ObserveClicked().Subscribe(_ => editingStatus.SelectMemberById(member.MemberId)).AddTo(compositeDisposable);
                // Marks a selection made before this thumbnail existed, which the
                // ObserveMemberSelected subscription could not mark.
                if (editingStatus.GetSelectedMemberId() == member.MemberId)
                {
                    memberSelector.SelectElement(thumbnail);
                }
            }).AddTo(compositeDisposable);

            foreach (var member in editingStatus.EnumerateMembers().OrderBy(x => x.Order))
            {
                add(member);
            }
            editingStatus.ObserveMemberAdded().Subscribe(add).AddTo(compositeDisposable);
            editingStatus.ObserveMemberRemoved().Subscribe(member =>
            {
                IMemberThumbnail thumbnail;
                if (thumbnails.TryGetValue(member.MemberId, out thumbnail))
                {
                    thumbnails.Remove(member.MemberId);
                    memberSelector.Remove(thumbnail);
                }
            }).AddTo(compositeDisposable);

            editingStatus.ObserveMemberSelected().Subscribe(member =>
            {
                IMemberThumbnail thumbnail;
                if (thumbnails.TryGetValue(member.MemberId, out thumbnail))
                {
                    memberSelector.SelectElement(thumbnail);
                }
            }).AddTo(compositeDisposable);

            // The selected member is read from Item1.Item1, the favourite from Item1.Item2 and the
            // interval from Item2. The button opens only when a member is selected, she is a
            // different object from the favourite (compared by reference), and the interval is at
            // or below zero. DistinctUntilChanged stops repeated results from switching the button
            // again.
            editingStatus.ObserveMemberSelected()
                .Mix(editingStatus.ObserveOshimen(), null, null)
                .Mix(editingStatus.ObserveIntervalToChange(), null, TimeSpan.Zero)
                .Select(x => x.Item1 != null && x.Item1.Item1 != null && x.Item1.Item1 != x.Item1.Item2 && x.Item2 <= TimeSpan.Zero)
                .DistinctUntilChanged()
                .Subscribe(canChange =>
                {
                    if (canChange) { memberSelector.EnableButtonToDecide(); }
                    else { memberSelector.DisableButtonToDecide(); }
                }).AddTo(compositeDisposable);

            // A selected id of 0 is taken as no selection, and the click is dropped. The id is
            // read again when the request starts, and the request's subscription joins the
            // composite, so Dispose ends it too.
            memberSelector.ObserveChangeOshimen()
                .Where(_ => editingStatus.GetSelectedMemberId() != 0)
                .Subscribe(_ => editingStatus.ChangeOshimenAsync(editingStatus.GetSelectedMemberId()).Subscribe().AddTo(compositeDisposable))
                .AddTo(compositeDisposable);
        }

        public void Dispose()
        {
            compositeDisposable.Dispose();
        }
    }
}
