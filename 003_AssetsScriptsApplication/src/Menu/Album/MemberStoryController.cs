/*
 * Runs the album's member-story screen. It holds the child controllers for the member list, tab
 * group, memories panel, bottom tab and the story, card, photo and voice lists, plus shared state
 * that those children read and write, such as the displayed member, the saved scroll positions and
 * the card to show large. OnInitailize initializes and hides the children before anything is
 * shown, and picks up a member ID given for restore. The category Enable methods take the previous
 * and next album states as ints, so a panel shared by several states is toggled only when the
 * screen crosses into or out of the member-details states. The large photo overlay is built from a
 * prefab when enabled and destroyed when disabled, so those two calls must alternate.
 */
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Application.Menu.Album
{
	public class MemberStoryController : ControllerBase
	{
		/// <summary>
		/// メンバーごとのストーリー
		/// </summary>
		[SerializeField]
		private GameObject							objectBase;
		[SerializeField]
		private MemberStoryListViewGroupController	controllerMemberStoryListViewGroup;
        [SerializeField]
		private MemberListNodeController			controllerMemberListNode;
		[SerializeField]
		private AlbumTabGroupController				controllerAlbumTabGroup;
		[SerializeField]
		private AlbumGirlsMemoriesController			controllerAlbumGirlsMemories;
		[SerializeField]
		private BottomTabController					controllerBottomTab;
		[SerializeField]
		private MemberStoryViewListNodeController	controllerMemberStoryViewListNode;
		[SerializeField]
		private CardStoryListNodeController			controllerCardStoryListNode;
		[SerializeField]
		private AlbumPhotoListNodeController		controllerAlbumPhotoListNode;
		[SerializeField]
		private PhotoCardListNodeController			controllerPhotoCardListNode;
		[SerializeField]
		private CollectsVoiceListNodeController		controllerCollectsVoiceListNode;
		[SerializeField]
		private SkillVoiceListNodeController		controllerSkillVoiceListNode;
		// 写真の詳細表示用
		[SerializeField]
		private GameObject							prefabPhotoLargeSize;
		/// <summary>
		/// Together with the two fields below, this is set only while the large photo is open: it
		/// is created in EnableMemberCategoryPhotoLarge(true), then destroyed and set back to null
		/// in the false branch.
		/// </summary>
		private GameObject							instancePhotoLarge;
		private SimpleLoadingImage					photoLargeSimpleLoading;
		private PhotoCardLargeNodeController		controllerPhotoLarge;

		public	AlbumTabGroupController			ControllerAlbumTabGroup		{ get { return this.controllerAlbumTabGroup; } }

		// パラメータ
		public DB.AlbumDBMember.MemberListData	DispMemberListData			{ get; private set; }
		/// <summary>
		/// When this is nonzero at initialization, the member is looked up in the album member DB
		/// and becomes DispMemberListData; zero means no member is restored.
		/// </summary>
		public long								RestoreDispMemberID			{ get; set; }
		// カード詳細表示用（直近で知りたい時に使うだけ期待なので、保存以外で削除しない）
		public	long						DispCardStoryMasterCardID{ get; set; }
		// 状態保存用
		public	Vector2					RestoreMemberListPosition	{ get; set; }

		/// <summary>
		/// The member list group sets this to true each time it enables the list.
		/// </summary>
		public	bool					IsFirstTimeMemberStoryList	{ get; set; }

		public	Vector2					RestoreMemberStoryListPosition	{ get; set; }
		public	Vector2					RestoreCardListPosition		{ get; set; }
		public	float					RestoreCardStoryListPosition{ get; set; }
		public	bool					IsRequestCardStoryList		{ get; set; }
		public	bool					IsForceSetCardStoryListPosition	{ get; set; }
		public	Vector2					RestorePhotoListPosition	{ get; set; }
		public	Vector2					RestoreVoiceListPosition	{ get; set; }
		public	Vector2					RestoreDearPointRankingListPosition	{ get; set; }

		/// <summary>
		/// This and DispLaCardResourceIndex must be set before
		/// EnableMemberCategoryPhotoLarge(true), which reads them to pick the card master and the
		/// L-size image file.
		/// </summary>
		public long								DispLargeMasterCardID	{ get; set; }
		public CardResourceIndex				DispLaCardResourceIndex	{ get; set; }


		/// <summary>
		/// Children are initialized first and then all disabled, so nothing from this screen is
		/// visible until a state change enables it.
		/// </summary>
		protected override void OnInitailize()
		{
			EnableMemberStory( false );
			this.controllerMemberStoryListViewGroup.Initialize();
			this.controllerMemberListNode.Initialize();
            this.controllerAlbumTabGroup.Initialize();
			this.controllerAlbumGirlsMemories.Initialize();
			this.controllerBottomTab.Initialize();
			this.controllerCardStoryListNode.Initialize();
			this.controllerPhotoCardListNode.Initialize();
			this.controllerSkillVoiceListNode.Initialize();

			// A null parent is passed here. The list group has not built its member collection
			// yet, so its disabling branch does not read the parent.
			this.controllerMemberStoryListViewGroup.Enable(null, false);
			this.controllerMemberListNode.Enable(false);
            this.controllerAlbumTabGroup.Enable(this, false, AlbumTabGroupController.TabType.None);
			this.controllerAlbumGirlsMemories.Enable( false );
			this.controllerBottomTab.Enable(false);

			controllerMemberStoryViewListNode.Enable(false);
			this.controllerCardStoryListNode.Enable(false);
			this.controllerAlbumPhotoListNode.Enable(false);
			this.controllerPhotoCardListNode.Enable(false);
			this.controllerCollectsVoiceListNode.Enable(false);
			this.controllerSkillVoiceListNode.Enable(false);

			// おもいでから再再開時にメンバーを指定している場合
			if ( this.RestoreDispMemberID != 0 )
			{
				// If the DB has no data for this ID, whatever GetMemberData returns is stored
				// unchanged as the displayed member.
				SetDispMemberData( AlbumSceneManager.Instance.DBMember.GetMemberData( this.RestoreDispMemberID ) );
			}

			// ギャルズメモリー詳細リンクの登録
            this.controllerAlbumGirlsMemories.SetActionDearPointDetails( () => AlbumSceneManager.Instance.ChangeState( AlbumSceneManager.State.MemberStoryDearPoint ) );
        }

        public void EnableMemberStory( bool isEnable )
		{
			this.objectBase.SetActive( isEnable );
		}

		public	void	EnableMemberList( bool isEnable )
		{
			this.controllerMemberStoryListViewGroup.Enable( this, isEnable );
		}

		/// <summary>
		/// The memories panel changes only when the details states are entered or left: it is
		/// enabled when coming from a state outside that group and disabled when heading to one.
		/// For example, if beforeState is already a details state, the panel is already up and only
		/// the tab group is switched to the MemberStory tab.
		/// </summary>
		public void EnableMemberCategoryMemberStory( bool isEnable, int beforeState, int nextState )
		{
			if (   ( isEnable && !AlbumSceneManager.Instance.IsStateMemberStoryMemberDetails((AlbumSceneManager.State)beforeState))
				|| (!isEnable && !AlbumSceneManager.Instance.IsStateMemberStoryMemberDetails((AlbumSceneManager.State)nextState))
				)
			{
				// Opacity Only MemberStory => MemberStoryMemberDetails
				// Opacity Only MemberStoryMemberDetails => MemberStoryDearPoint
				// UnOpacity MemberStory <=> MemberStoryDearPoint
				this.controllerAlbumGirlsMemories.Enable( isEnable );
			}

			this.controllerAlbumTabGroup.Enable( this, isEnable, AlbumTabGroupController.TabType.MemberStory );
		}

		/// <summary>
		/// This uses the same enter/leave rule for the memories panel as
		/// EnableMemberCategoryMemberStory; only the tab type differs (Card).
		/// </summary>
		public void EnableMemberCategoryCard( bool isEnable, int beforeState, int nextState )
		{
			if (   ( isEnable && !AlbumSceneManager.Instance.IsStateMemberStoryMemberDetails((AlbumSceneManager.State)beforeState))
				|| (!isEnable && !AlbumSceneManager.Instance.IsStateMemberStoryMemberDetails((AlbumSceneManager.State)nextState))
				)
			{
				// Opacity Only MemberStory => MemberStoryMemberDetails
				// Opacity Only MemberStoryMemberDetails => MemberStoryDearPoint
				// UnOpacity MemberStory <=> MemberStoryDearPoint
				this.controllerAlbumGirlsMemories.Enable( isEnable );
			}

			this.controllerAlbumTabGroup.Enable( this, isEnable, AlbumTabGroupController.TabType.Card );
		}

		/// <summary>
		/// This uses the same enter/leave rule for the memories panel as the other category
		/// methods, and selects the CardStory tab.
		/// </summary>
		public void EnableMemberCategoryCardStory( bool isEnable, int beforeState, int nextState )
		{
			if (   ( isEnable && !AlbumSceneManager.Instance.IsStateMemberStoryMemberDetails((AlbumSceneManager.State)beforeState))
				|| (!isEnable && !AlbumSceneManager.Instance.IsStateMemberStoryMemberDetails((AlbumSceneManager.State)nextState))
				)
			{
				// Opacity Only MemberStory => MemberStoryMemberDetails
				// Opacity Only MemberStoryMemberDetails => MemberStoryDearPoint
				// UnOpacity MemberStory <=> MemberStoryDearPoint
				this.controllerAlbumGirlsMemories.Enable( isEnable );
			}

			this.controllerAlbumTabGroup.Enable( this, isEnable, AlbumTabGroupController.TabType.CardStory );
		}

		/// <summary>
		/// This uses the same enter/leave rule for the memories panel as the other category
		/// methods, and selects the PhotoList tab.
		/// </summary>
		public void EnableMemberCategoryPhoto( bool isEnable, int beforeState, int nextState )
		{
			if (   ( isEnable && !AlbumSceneManager.Instance.IsStateMemberStoryMemberDetails((AlbumSceneManager.State)beforeState))
				|| (!isEnable && !AlbumSceneManager.Instance.IsStateMemberStoryMemberDetails((AlbumSceneManager.State)nextState))
				)
			{
				// Opacity Only MemberStory => MemberStoryMemberDetails
				// Opacity Only MemberStoryMemberDetails => MemberStoryDearPoint
				// UnOpacity MemberStory <=> MemberStoryDearPoint
				this.controllerAlbumGirlsMemories.Enable( isEnable );
			}

			this.controllerAlbumTabGroup.Enable( this, isEnable, AlbumTabGroupController.TabType.PhotoList );
		}

		/// <summary>
		/// Unlike the other category methods, this takes no states and does not touch the memories
		/// panel or the tab group; it only builds or tears down the large photo overlay.
		/// </summary>
		public	void	EnableMemberCategoryPhotoLarge( bool isEnable )
		{
            if (isEnable)
            {
				// A new instance is made on each enable; the false branch destroys whatever this
				// field then holds.
				this.instancePhotoLarge = GameObject.Instantiate( this.prefabPhotoLargeSize );
				this.controllerPhotoLarge = this.instancePhotoLarge.GetComponent<PhotoCardLargeNodeController>();

				// The card master supplies both the name and the rarity shown on the overlay.
				var masterCard = MasterUtil.GetCardMaster( this.DispLargeMasterCardID );
				this.controllerPhotoLarge.Initialize();
				this.controllerPhotoLarge.Enable( true, PhotoCardLargeNodeController.ButtonType.ZoomOut );
				this.controllerPhotoLarge.SetCardName( masterCard.name );
				// Closing switches the album to the member-story photo list tab and plays the
				// cancel sound.
				this.controllerPhotoLarge.SetCloseAction(	()=>
															{
																AlbumSceneManager.Instance.ChangeStateMemberStoryTabPhotoList();
																Singleton<Sound>.Instance.Play( new Sound.PlayInfoSystemSe((int)Sound.SeId.Cancel), false );
															} );
				// The overlay is parented under the album scene's canvas.
				this.controllerPhotoLarge.SetParent( AlbumSceneManager.Instance.GetCanvas().transform );
				this.controllerPhotoLarge.SetRarity( masterCard.rarity, CardAwakening.None );

				// The L-size file name comes from the card ID and resource index, and is passed to
				// SetUp for both of its name arguments.
				var fileName = MasterUtil.GetCardFileName( CardSize.L, this.DispLargeMasterCardID, this.DispLaCardResourceIndex );
				this.photoLargeSimpleLoading = new SimpleLoadingImage();
				// Rarity display is turned on only inside the callback given last to SetUp, so the
				// stars stay hidden until the loader invokes it.
				this.photoLargeSimpleLoading.SetUp( (int)NetworkLoading.Id.AlbumMemberStoryLargeImage, fileName, fileName
													, this.controllerPhotoLarge.GetOjectLoadingImage(), this.controllerPhotoLarge.GetRawImageLoadingImage(), Vector3.zero
													,	() => 	{
																	// レアリティ表示開始
																	this.controllerPhotoLarge.EnableRarity( true );
																} );
            }
			else
			{
				// A prior enable is required: on a controller that never opened the photo, these
				// fields are null.
				this.controllerPhotoLarge.Enable( false, PhotoCardLargeNodeController.ButtonType.Close );
				// The loader is destroyed before the GameObject whose image objects it was given.
				this.photoLargeSimpleLoading.Destroy();
				this.photoLargeSimpleLoading = null;

				GameObject.Destroy( this.instancePhotoLarge );
				this.instancePhotoLarge = null;
				this.controllerPhotoLarge = null;
			}
		}

		public void EnableMemberCategoryVoice( bool isEnable, int beforeState, int nextState )
		{
			if (   ( isEnable && !AlbumSceneManager.Instance.IsStateMemberStoryMemberDetails((AlbumSceneManager.State)beforeState))
				|| (!isEnable && !AlbumSceneManager.Instance.IsStateMemberStoryMemberDetails((AlbumSceneManager.State)nextState))
				)
			{
				// Opacity Only MemberStory => MemberStoryMemberDetails
				// Opacity Only MemberStoryMemberDetails => MemberStoryDearPoint
				// UnOpacity MemberStory <=> MemberStoryDearPoint
				this.controllerAlbumGirlsMemories.Enable( isEnable );
			}

			this.controllerAlbumTabGroup.Enable( this, isEnable, AlbumTabGroupController.TabType.VoiceList );
		}

		/// <summary>
		/// The value is stored as given; a null argument clears the displayed member.
		/// </summary>
		public void SetDispMemberData( DB.AlbumDBMember.MemberListData data )
		{
			this.DispMemberListData = data;
		}

		public	void	ChangeTabCardStory( long masterCardID )
		{
			this.controllerAlbumTabGroup.ChangeTabCardStory( masterCardID );
		}

		/// <summary>
		///  メンバータブ
		/// </summary>
		public void OnClickMemberTab()
		{
			this.controllerAlbumTabGroup.OnClickMemberTab();
        }

        /// <summary>
        ///  カードタブ
        /// </summary>
        public void OnClickCardTab()
        {
			this.controllerAlbumTabGroup.OnClickCardTab();
        }

        /// <summary>
        ///  写真タブ
        /// </summary>
        public void OnClickPhotoTab()
        {
			this.controllerAlbumTabGroup.OnClickPhotoTab();
        }

        /// <summary>
        ///  ボイスタブ
        /// </summary>
        public void OnClickVoiceTab()
        {
			this.controllerAlbumTabGroup.OnClickVoiceTab();
        }
    }
}
