/*
 * Shows the album's scrollable member list, with two buttons that switch the dear-point figures
 * between the total and the current season. On enable it builds the member collection if there is
 * none yet. It then waits until the list holds as many elements as the collection before restoring
 * the saved scroll position and, if requested, jumping to a passed member. It also resets the
 * parent's per-member list positions. On disable it saves the scroll position to the parent and
 * drops the collection, so Enable needs a non-null parent whenever it enables, and whenever it
 * disables after an enable.
 */
using System.Linq;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Common;
using UnityEngine;
using Assets.Scripts.Application.Menu.Icon.MemberThumbnails;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Menu.Oshiselect;
using UniRx;

namespace Assets.Scripts.Application.Menu.Album
{
	class MemberStoryListViewGroupController : ControllerBase
	{
		[SerializeField]
		private GameObject				objectBase;
		[SerializeField]
		private AlbumMemberList			memberList;
		[SerializeField]
		private UIButton				buttonThisTerm;
		[SerializeField]
		private GameObject				objectActiveBuittonThisTerm;
		[SerializeField]
		private GameObject				objectInvertButtonThisTerm;
		[SerializeField]
		private UIButton				buttonTotal;
		[SerializeField]
		private GameObject				objectActiveBuittonTotal;
		[SerializeField]
		private GameObject				objectInvertButtonTotal;

		private MemberStoryController	parentController;
		/// <summary>
		/// The switcher maps each DispDearPoint value to that button's active and inverted objects.
		/// </summary>
		private	ObjectSwicher	switcher = new ObjectSwicher();

		MemberCollection					memberCollection;

		private		enum DispDearPoint
		{
			Total,		// トータル表示
			ThisTerm,	// 今期表示
		}

		/// <summary>
		/// Listeners are added here only, once per initialization. Each button marks itself in the
		/// switcher and switches the list's dear-point display.
		/// </summary>
		protected override void OnInitailize()
		{
			// ボタンスイッチャーの登録
			this.switcher.Register( (int)DispDearPoint.Total, this.objectActiveBuittonTotal, this.objectInvertButtonTotal );
			this.switcher.Register( (int)DispDearPoint.ThisTerm, this.objectActiveBuittonThisTerm, this.objectInvertButtonThisTerm );
			this.buttonThisTerm.onClick.AddListener
			(	()=>
				{
					// ボタン制御
					this.switcher.Change( (int)DispDearPoint.ThisTerm, true );
					this.memberList.ShowDearPointOfCurrentSeason();
				}
			);
			this.buttonTotal.onClick.AddListener
			(	()=>
				{
					// ボタン制御
					this.switcher.Change( (int)DispDearPoint.Total, true );
					this.memberList.ShowDearPointOfTotal();
				}
			);
		}


		public void Enable( MemberStoryController _parentController, bool isEnable )
		{
			this.parentController	= _parentController;

			this.objectBase.SetActive( isEnable );

			// Both switcher entries are reset with false on every call; the enabled branch then
			// marks Total again.
			this.switcher.Change((int)DispDearPoint.Total, false);
			this.switcher.Change( (int)DispDearPoint.ThisTerm, false );
			if (isEnable)
			{
				// The collection is built only when it is null, which happens on the first enable
				// or after a disable has cleared it.
				if (memberCollection == null)
				{
					var user = UserService.User;
					var profile = new Proto.Profile();
					memberList.UseMemberThumbnailCreator((new MemberThumbnailCreator(new PrefabLoader().AddTo(this), new MemberThumbnailTextureLoader(new HomeSettingsEdit.OrderedTextureLoader(HomeSettingsEdit.TextureLoader.AsInterface())).AddTo(this), new MemberMasterRepository())));
					memberCollection = new MemberCollection
					(
						MasterUtil.GetMemberListMaster().Select(x => new AlbumMemberInstance(x, UserService.GetMemberList().Find(d => d.member_id == x.id),AlbumSceneManager.Instance.DBMember.GetMemberData(x.id)) as IMember),
						new User(UserService.StoredData, new Item.MemberId(user.oshimen_id), new HomeSettingsEdit.BackgroundId(), profile.dear_point.ToDictionary(x => new Item.MemberId(x.key), x => new Item.DearPoint(x.value))).AddTo(this)
					);
				}

				var position = new Shop.ScrollList.Position() { ScrollPosition = this.parentController.RestoreMemberListPosition };
				// Textures are freed before the position is restored and are allocated again
				// inside the subscription.
				this.memberList.FreeTextureSpaces();
				//データの流し込みをトリガーに行いたかったので
				Observable.Mix(this.memberCollection.ObserveCount(), this.memberList.ObserveNumberOfElements(), 0, 0, true).Where(x => x.Item1 == x.Item2).First().SubscribeWithState3
				(
					this.memberList,
					position,
					AlbumSceneManager.Instance.DisquanoNiaStoryID != 0 ? this.parentController.RestoreDispMemberID : 0,
					(_, list, p, memberId) => 
					{ 
						// This runs once, the first time the collection count and the list's
						// element count are equal, so the position is applied only after every
						// member is in the list.
						list.ImportPosition(p);
						list.AllocateTextureSpaces();
						// 受け渡しされており、選択が可能な場合
						if ( memberId != 0 )
						{
							// メンバーを選択する
							list.SetPositionFromMemberID( memberId );
						}
					}
				).AddTo(this);
				// This is cleared right after being read for the subscription's member argument,
				// so a passed member is selected only on the first enable after it is set.
				AlbumSceneManager.Instance.DisquanoNiaStoryID = 0;

				AlbumMemberSelectorPresenter memberSelector = new AlbumMemberSelectorPresenter(memberList, memberCollection).AddTo(this);
				// 合計表示（未指定だと合計が表示される仕様）
				this.switcher.Change( (int)DispDearPoint.Total, true );
				this.memberList.ShowDearPointOfTotal();

				// 最初の遷移情報をクリアーしておく。これ以降はメンバー移動させているか否かのために
				this.parentController.IsFirstTimeMemberStoryList	= true;
				// These are reset so that the next member's story, card, photo and voice lists
				// start from the top.
				this.parentController.RestoreMemberStoryListPosition	= Vector2.zero;
				this.parentController.RestoreCardListPosition	= Vector2.zero;
				this.parentController.RestorePhotoListPosition	= Vector2.zero;
				this.parentController.RestoreVoiceListPosition	= Vector2.zero;
			}
			else
			{
				// This is skipped when no collection exists, as on a disable before any enable;
				// that keeps the parent from being read.
				if(memberCollection != null)
				{
					// 戻った際の対処
					this.parentController.RestoreMemberListPosition	= this.memberList.ExportPosition().ScrollPosition;
					// ここでDisposeすると帰った際に正常に作動しないので参照を削除する
					memberCollection.Clear();
					memberCollection = null;
				}
			}
		}
	}
}
