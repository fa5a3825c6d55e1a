using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Menu.Icon.MemberThumbnails;
using UniRx;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
    /// <summary>
    /// Fills a member list from a member collection, in the members' order, keeps it in step as
    /// members come and go, and hands each thumbnail's click to the subclass. With
    /// scrollToOshimen, the list scrolls to the favourite member's thumbnail once it is shown.
    /// </summary>
    public abstract class MemberListPresenter : IDisposable
    {
        private readonly IMemberList memberList;
        private readonly IMemberCollection memberCollection;
        private readonly bool scrollToOshimen;
        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();
        private readonly Dictionary<long, IMemberThumbnail> thumbnails = new Dictionary<long, IMemberThumbnail>();

        protected MemberListPresenter(IMemberList memberList, IMemberCollection memberCollection, bool scrollToOshimen)
        {
            if (memberList == null) { throw new ArgumentNullException("memberList"); }
            if (memberCollection == null) { throw new ArgumentNullException("memberCollection"); }
            this.memberList = memberList;
            this.memberCollection = memberCollection;
            this.scrollToOshimen = scrollToOshimen;
        }

        /// <summary>
        /// Starts filling the list; subclasses call it once their own fields are set.
        /// </summary>
        protected void Start()
        {
            foreach (var member in memberCollection.OrderBy(x => x.Order))
            {
                Add(member);
            }
            memberCollection.ObserveMemberAdded().Subscribe(Add).AddTo(compositeDisposable);
            memberCollection.ObserveMemberRemoved().Subscribe(Remove).AddTo(compositeDisposable);
        }

        private void Add(IMember member)
        {
            memberList.AddAsync().First().Subscribe(thumbnail =>
            {
                thumbnails[member.MemberId] = thumbnail;
                new MemberThumbnailPresenter(thumbnail, member).AddTo(compositeDisposable);
                thumbnail.ObserveClicked().Subscribe(_ => OnMemberThumbnailClicked(thumbnail, member)).AddTo(compositeDisposable);
                if (scrollToOshimen)
                {
                    member.ObserveChangedAsOshimen().First().Subscribe(_ => memberList.ScrollTo(thumbnail, TimeSpan.Zero)).AddTo(compositeDisposable);
                }
            }).AddTo(compositeDisposable);
        }

        private void Remove(IMember member)
        {
            IMemberThumbnail thumbnail;
            if (thumbnails.TryGetValue(member.MemberId, out thumbnail))
            {
                thumbnails.Remove(member.MemberId);
                memberList.Remove(thumbnail);
            }
        }

        protected abstract void OnMemberThumbnailClicked(IMemberThumbnail memberThumbnail, IMember member);

        public virtual void Dispose()
        {
            compositeDisposable.Dispose();
        }
    }
}
