/*
 * Holds one member's data for the album member list. The member ID, picture ID and display order
 * come from the member record and the master record, and do not change after construction. The
 * story point values, content count, unread story count and oshimen state come from the album DB
 * entry and are held in UniRx reactive properties. A subscriber to any Observe method first gets
 * the current value and then each later change. The two oshimen methods narrow the state stream to
 * one state each.
 */
using Assets.Scripts.Application.Menu.Oshiselect;
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Album
{
	/// <summary>
	/// 推し選択メンバー.
	/// </summary>
	internal class AlbumMemberInstance : IDisposable, IMember
	{
		private readonly long memberId;
		private readonly long pictureId;

		private readonly long order;

		/// <summary>
		/// Every reactive property starts at 0 or NotOshimen, and the constructor then overwrites
		/// it with the DB values.
		/// </summary>
		private readonly ReactiveProperty<long> dearPointOfCurrentSeason = new ReactiveProperty<long>(0);
		private readonly ReactiveProperty<long> dearPointOfTotal = new ReactiveProperty<long>(0);
		private readonly ReactiveProperty<long> unreadMemberStoryNum = new ReactiveProperty<long>(0);
		private readonly ReactiveProperty<MemberStates> state = new ReactiveProperty<MemberStates>(MemberStates.NotOshimen);
		private readonly LongReactiveProperty numberOfContents = new LongReactiveProperty(0);
		private bool disposed;

		/// <summary>
		/// constructor.
		/// </summary>
		public AlbumMemberInstance(Quanonia.Member memberMaster
			, Dorvatro.Member member
			, Scripts.Application.Menu.Album.DB.AlbumDBMember.MemberListData data)
		{
			memberId = member.member_id;
			pictureId = member.member_picture_id;
			order = memberMaster.order;
			dearPointOfTotal.Value = data.dearpointTotal;
			dearPointOfCurrentSeason.Value = data.dearpointThisTerm;
			unreadMemberStoryNum.Value = data.unreadMemberStoryNum;
			// The DB's boolean maps onto the two-state enum: true gives Oshimen, false gives
			// NotOshimen.
			state.Value = data.isOshimen ? MemberStates.Oshimen : MemberStates.NotOshimen;
			numberOfContents.Value = data.allCollectNum;
		}

		public void Dispose()
		{
			// The flag turns a second Dispose call into a no-op.
			if (disposed) { return; }
			dearPointOfCurrentSeason.Dispose();
			dearPointOfTotal.Dispose();
			state.Dispose();
			disposed = true;
		}

		public long MemberId
		{
			get { return memberId; }
		}

		public PictureId PictureId
		{
			// Each read wraps the stored ID in a new PictureId value.
			get { return new PictureId(pictureId); }
		}

		public MemberOrder Order
		{
			get { return new MemberOrder(order); }
		}

		public MemberProfile Profile
		{
			get { return default(MemberProfile); }
		}

		public IObservable<long> ObserveDearPointOfCurrentSeason()
		{
			return dearPointOfCurrentSeason;
		}

		public IObservable<long> ObserveDearPointOfTotal()
		{
			return dearPointOfTotal;
		}

		public IObservable<long> ObserveNumberOfContents()
		{
			return numberOfContents;
		}

		public IObservable<long> ObserveNumberOfUnreadStories()
		{
			return unreadMemberStoryNum;
		}

		public IObservable<MemberStates> ObserveState()
		{
			return state;
		}

		public IObservable<Unit> ObserveChangedAsOshimen()
		{
			// The state property replays its current value, so a new subscriber gets one Unit at
			// once if the member is already Oshimen.
			return ObserveState().Where(x => x == MemberStates.Oshimen).AsUnitObservable();
		}

		public IObservable<Unit> ObserveChangedAsNotOshimen()
		{
			return ObserveState().Where(x => x == MemberStates.NotOshimen).AsUnitObservable();
		}
	}
}
