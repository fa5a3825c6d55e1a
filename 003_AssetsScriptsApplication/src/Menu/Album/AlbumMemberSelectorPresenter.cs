/*
 * Shows the member list on the album screen. It passes the member list and collection to
 * MemberListPresenter and starts the presenter as soon as it is constructed. A thumbnail click
 * switches the album scene to the member story details window for that member and plays a system
 * sound effect. Dispose releases this class's own subscriptions and then the base class's.
 */
using System;
using Assets.Scripts;
using Assets.Scripts.Application.Menu.Album;
using Assets.Scripts.Application.Menu.Icon.MemberThumbnails;
using Assets.Scripts.Application.Menu.Oshiselect;
using UniRx;

namespace Assets.Scripts.Application.Menu.Album
{
	/// <summary>
	/// 推し選択メンバー一覧制御メカニズム.
	/// </summary>
	internal class AlbumMemberSelectorPresenter : MemberListPresenter
	{

		/// <summary>
		/// The member list.
		/// </summary>
		private readonly IMemberList memberList;

		/// <summary>
		/// The member collection.
		/// </summary>
		private readonly IMemberCollection memberCollection;

		private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();

		/// <summary>
		/// Presenter コンストラクタ。
		/// </summary>
		/// <param name="memberList">メンバー一覧.</param>
		/// <param name="memberCollection">メンバー一覧.</param>
		public AlbumMemberSelectorPresenter(IMemberList memberList
			, IMemberCollection memberCollection
			): base(memberList, memberCollection, false)
		{
			// The base constructor has already received both arguments before these checks run,
			// because C# runs the base call first.
			if (memberList == null) { throw new ArgumentNullException("memberList"); }
			if (memberCollection == null) { throw new ArgumentNullException("memberCollection"); }
			this.memberList = memberList;
			this.memberCollection = memberCollection;
			// Start is called only after both fields are set, so anything it sets off can already
			// use them.
			Start();
		}

		public override void Dispose()
		{
			// This class's own subscriptions are released before the base class tears down.
			compositeDisposable.Dispose();
			base.Dispose();
		}

		protected override void OnMemberThumbnailClicked(
			IMemberThumbnail memberThumbnail
			, IMember member
			)
		{
			if (memberThumbnail == null) { throw new ArgumentNullException("memberThumbnail"); }
			if (member == null) { throw new ArgumentNullException("member"); }
			// These guards cover the fields, which the constructor already checked for null.
			if (memberCollection == null) { throw new InvalidOperationException(); }
			if (memberList == null) { throw new InvalidOperationException(); }

			// Only the clicked member's ID is passed on; the thumbnail is only checked for null.
			AlbumSceneManager.Instance.ChangeStateMemberStoryDetailsWindow(member.MemberId);

			// キャラ見の被写体切り替えボタン押下で鳴る SE.

			Scripts.Application.DesignPattern.Singleton<Scripts.Application.Cri.Sound>
				.Instance.Play(new Assets.Scripts.Application.Cri.Sound.PlayInfoSystemSe(0, false), false);
		}
    }
}
