using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
    /// <summary>
    /// The members a list shows, with their count and their comings and goings.
    /// </summary>
    public class MemberCollection : IMemberCollection, IDisposable
    {
        private readonly ReactiveCollection<IMember> members;

        public MemberCollection(IEnumerable<IMember> members, IUser user)
        {
            if (members == null) throw new ArgumentNullException("members");
            if (user == null) throw new ArgumentNullException("user");
            this.members = new ReactiveCollection<IMember>(members);
        }

        /// <summary>
        /// Throws ArgumentException for a member not in the collection.
        /// </summary>
        public IMember GetById(long memberId)
        {
            var member = members.FirstOrDefault(x => x.MemberId == memberId);
            if (member == null)
            {
                throw new ArgumentException("Member `" + memberId + "` is not found.");
            }
            return member;
        }

        /// <summary>
        /// The count now, then each time it changes.
        /// </summary>
        public IObservable<int> ObserveCount()
        {
            return members.ObserveCountChanged(true);
        }

        /// <summary>
        /// Each member held now, then completes.
        /// </summary>
        public IObservable<IMember> ObserveMember()
        {
            return members.ToArray().ToObservable();
        }

        public IObservable<IMember> ObserveMemberAdded()
        {
            return members.ObserveAdd().Select(x => x.Value);
        }

        public IObservable<IMember> ObserveMemberRemoved()
        {
            return members.ObserveRemove().Select(x => x.Value);
        }

        /// <summary>
        /// Removes every member, one by one, so that lists drop them.
        /// </summary>
        public void Clear()
        {
            while (members.Count > 0)
            {
                members.RemoveAt(members.Count - 1);
            }
        }

        public void Dispose()
        {
            members.Dispose();
        }

        public IEnumerator<IMember> GetEnumerator()
        {
            return members.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
