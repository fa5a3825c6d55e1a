using System;
using Assets.Scripts.Application.Menu.Item;
using UniRx;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
    /// <summary>
    /// A member the player has, as the favourite-member screen shows her: her picture, order and
    /// profile, her dear points (total and this season's), how much of her the album holds, and
    /// whether she is the favourite, which follows the user's favourite.
    /// </summary>
    public class MemberInstance : IMember, IDisposable
    {
        private readonly IUser user;
        private readonly Dorvatro.Member member;
        private readonly MasterMember master;
        private readonly long numberOfContents;

        public MemberInstance(IUser user, Dorvatro.Member member, MasterMember master, long numberOfContents)
        {
            if (user == null) throw new ArgumentNullException("user");
            if (member == null) throw new ArgumentNullException("member");
            this.user = user;
            this.member = member;
            this.master = master;
            this.numberOfContents = numberOfContents;
        }

        public void Dispose()
        {
        }

        public long MemberId { get { return member.member_id; } }

        public PictureId PictureId { get { return new PictureId(member.member_picture_id); } }

        public MemberOrder Order { get { return master.Order; } }

        public MemberProfile Profile { get { return master.Profile; } }

        public IObservable<long> ObserveDearPointOfCurrentSeason()
        {
            return user.ObserveDearPointInCurrentSeason(new MemberId(MemberId)).Select(x => x.Value);
        }

        public IObservable<long> ObserveDearPointOfTotal()
        {
            return Observable.Return(member.dearpoint);
        }

        public IObservable<long> ObserveNumberOfContents()
        {
            return Observable.Return(numberOfContents);
        }

        public IObservable<long> ObserveNumberOfUnreadStories()
        {
            return Observable.Return(0L);
        }

        /// <summary>
        /// NotOshimen until the user has a favourite; then whether it is this member.
        /// </summary>
        public IObservable<MemberStates> ObserveState()
        {
            var id = MemberId;
            return Observable.Return(user.IsOshimentSet() && user.GetOshimenId().Value == id ? MemberStates.Oshimen : MemberStates.NotOshimen)
                .Concat(user.ObserveOshimenId().Select(x => x.Value == id ? MemberStates.Oshimen : MemberStates.NotOshimen))
                .DistinctUntilChanged();
        }

        public IObservable<Unit> ObserveChangedAsOshimen()
        {
            return ObserveState().Where(x => x == MemberStates.Oshimen).AsUnitObservable();
        }

        public IObservable<Unit> ObserveChangedAsNotOshimen()
        {
            return ObserveState().Where(x => x == MemberStates.NotOshimen).AsUnitObservable();
        }
    }
}
