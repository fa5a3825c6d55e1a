/*
 * Drives the album's event story screens: a scrolling list of events built from
 * AlbumSceneManager's event DB, and, for one chosen event, a header with its banner above a
 * vertical list of that event's stories. Callers switch the parts with EnableEventStory,
 * EnableEventStoryList and EnableEventStorySelectList. They must also keep calling UpdateLate, so
 * that a pending scroll position for the story list is applied once its nodes have been laid out.
 * The event list's content position is saved when the list is disabled. The story list's
 * normalized position is saved when a story is tapped, with 2.0f meaning no position is stored.
 * Banner loads go through AsyncLoadingManager under the EventStorySelect request ID, which is
 * cleared when the story list is hidden.
 */
using Assets.Scripts.Application;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Album.DB;
using Assets.Scripts.Application.UI;

using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Album
{
	/// <summary>
	/// イベントストーリー.
	/// </summary>
	public class EventStoryController : ControllerBase
	{
		/// <summary>
		/// メニューにあるストーリーの要素.
		/// </summary>
		public class MenuItemStory
		{
			/// <summary>
			/// インスタンス化したもの.
			/// </summary>
			public GameObject prefabInstance;
			/// <summary>
			/// 各制御.
			/// </summary>
			public EventStoryTopicListNodeController controller;
			/// <summary>
			/// ストーリー情報.
			/// </summary>
			public AlbumDBEvent.EventStoryData data;
		}

		/// <summary>
		/// メニューベース.
		/// </summary>
		[SerializeField]
		private GameObject objectBase = null;

		/// <summary>
		/// ストーリーリストが0件の時に表示するもの.
		/// </summary>
		[SerializeField]
		private GameObject objectNoRecordsList = null;

		/// <summary>
		/// ストーリーリスト.
		/// </summary>
		[SerializeField]
		private ScrollListController controllerEventStoryList = null;

		/// <summary>
		/// ストーリーリストオブジェクト.
		/// </summary>
		[SerializeField]
		private GameObject objectEventStoryList = null;

		/// <summary>
		/// ストーリーリストの各要素用プレハブ.
		/// </summary>
		[SerializeField]
		private GameObject prefabEventStoryListNode = null;

		/// <summary>
		/// 説明.
		/// </summary>
		[SerializeField]
		private Text textDescription = null;

		/// <summary>
		/// オープン中アイコン.
		/// </summary>
		[SerializeField]
		private GameObject objectOpenIcon = null;
		
		/// <summary>
		/// イメージ読み込み箇所.
		/// </summary>
		[SerializeField]
		private GameObject objectLoadingImage = null;

		/// <summary>
		/// イメージ読み込み箇所.
		/// </summary>
		[SerializeField]
		private RawImage rawImageLoadingImage = null;

		/// <summary>
		/// イベントストーリー選択リスト.
		/// </summary>
		[SerializeField]
		private GameObject objectEventStorySelectList = null;

		/// <summary>
		/// イベントストーリー選択垂直リスト.
		/// </summary>
		[SerializeField]
		private VerticalLayoutGroup verticalLayoutGroupEventStorySelectList = null;

		/// <summary>
		/// イベントストーリー選択スクロールリスト.
		/// </summary>
		[SerializeField]
		private ScrollRect scrollRectEventStorySelectList = null;

		/// <summary>
		/// イベントストーリー選択リストの縦スクロールの復元座標が設定されているか.
		/// </summary>
		private bool isRequestChangeRestoreScrollYStoryList = false;

		/// <summary>
		/// イベントストーリー選択垂直リストの各選択要素のプレハブ.
		/// </summary>
		[SerializeField]
		private GameObject prefabEventStoryTopicListNode = null;

		/// <summary>
		/// イベントストーリー一覧.
		/// </summary>
		private List<AlbumDBEvent.EventListData> eventList;

		/// <summary>
		/// 表示しているイベントストーリー情報.
		/// </summary>
		private AlbumDBEvent.EventListData dispEventStoryData;
		/// <summary>
		/// 表示しているイベントストーリー情報を取得する.
		/// </summary>
		public AlbumDBEvent.EventListData DispEventStoryData
		{
			get { return dispEventStoryData; }
		}
		
		/// <summary>
		/// ストーリーリスト.
		/// </summary>
		private List<MenuItemStory> storyItemList = new List<MenuItemStory>();

		/// <summary>
		/// 選択中のストーリーメニュー要素.
		/// </summary>
		private MenuItemStory selectMenuItemStory;
		/// <summary>
		/// 選択したストーリーメニュー要素を返す.
		/// </summary>
		public MenuItemStory SelectMenuItemStory
		{
			get { return selectMenuItemStory; }
		}

		/// <summary>
		/// イベント一覧スクロールの復元座標.
		/// </summary>
		private Vector2 restoreEventListScrollPosition = new Vector2();
		/// <summary>
		/// Written when the event list is disabled and applied when it is enabled again, except
		/// while the first-time flag set in OnInitailize is true.
		/// </summary>
		public Vector2 RestoreEventListScrollPosition
		{
			get
			{
				return restoreEventListScrollPosition;
			}
			set
			{
				restoreEventListScrollPosition = value;
			}
		}

		/// <summary>
		/// イベントストーリー選択リストの縦スクロール値の復元座標.
		/// </summary>
		public float RestoreScrollYStoryList
		{
			// 2.0f lies outside the 0 to 1 range of ScrollRect.verticalNormalizedPosition and
			// stands for "nothing stored". The tap handlers store the real position before a story
			// plays, and UpdateLate consumes it and resets it to 2.0f.
			get;
			set;
		}

		/// <summary>
		/// 初回のスクロールのY座標の算出か?.
		/// </summary>
		private bool isFirstTimeCalculationScrollYGroupList = false;

		/// <summary>
		/// 復元される遷移先のイベントストーリーの機能ID.
		/// </summary>
		public long RestoreDispFeatureID
		{
			// Read only when the story list is enabled while no event is displayed, to pick the DB
			// event whose masterFeatureID equals this value.
			get;
			set;
		}

		/// <summary>
		/// イメージロード中アイコン.
		/// </summary>
		private GameObject loadIcon;

		/// <summary>
		/// ヘッダーノード
		/// </summary>
		private GameObject objectHeaderNode;

		/// <summary>
		/// ヘッダー制御.
		/// </summary>
		private EventStoryListNodeController controllerHeader;

		/// <summary>
		/// 初期化.
		/// </summary>
		protected override void OnInitailize()
		{
			// Starts with every part hidden. The topic node prefab stays an inactive template; its
			// copies are activated one by one in CreateEventStorySelectList.
			EnableEventStory( false );
			
			objectNoRecordsList.SetActive( false );
			objectEventStoryList.SetActive( false );
			prefabEventStoryListNode.SetActive( false );
			objectEventStorySelectList.SetActive( false );
			prefabEventStoryTopicListNode.SetActive( false ); 

			// When the scene is not restoring, the story list gets the 2.0f sentinel, and the
			// event list will not move to a saved content position on enable.
			if( !AlbumSceneManager.Instance.IsRestore )
			{
				isFirstTimeCalculationScrollYGroupList = true;
				this.RestoreScrollYStoryList = 2.0f;
			}
		}

		/// <summary>
		/// 遅れた更新.
		/// </summary>
		public void UpdateLate()
		{
			// ストーリーリストのスクロール位置復元処理.
			if( this.isRequestChangeRestoreScrollYStoryList )
			{
				// A stored position, meaning any value other than 2.0f, is applied once; then both
				// the request flag and the stored value are cleared, so later calls do nothing.
				if( ! this.RestoreScrollYStoryList.Equals( 2.0f ) )
				{
					this.scrollRectEventStorySelectList.verticalNormalizedPosition = this.RestoreScrollYStoryList;
					this.isRequestChangeRestoreScrollYStoryList = false;
					this.RestoreScrollYStoryList = 2.0f;
				}
				else
				{
					// With nothing stored, the code waits until the layout group is taller than
					// one topic node and then scrolls so that index 0 is at the top. Until that
					// height is reached, the request flag stays set and the check repeats on the
					// next call.
					RectTransform rect1 = this.verticalLayoutGroupEventStorySelectList.transform as RectTransform;
					RectTransform rect2 = this.prefabEventStoryTopicListNode.transform as RectTransform;

					if( rect1.sizeDelta.y > rect2.sizeDelta.y )
					{
						int	topIndex = 0;

						this.scrollRectEventStorySelectList.verticalNormalizedPosition = AlbumUtil.CalculationScrollListRatioFromDispIndex( this.prefabEventStoryTopicListNode, this.scrollRectEventStorySelectList, this.verticalLayoutGroupEventStorySelectList.transform, this.verticalLayoutGroupEventStorySelectList.spacing, topIndex );
						this.isRequestChangeRestoreScrollYStoryList = false;
					}
				}
			}
		}
		
		/// <summary>
		/// Update.
		/// </summary>
		void Update( )
		{
		}

		/// <summary>
		/// メニューの有効無効を設定する.
		/// </summary>
		/// <param name="isEnable">有効無効</param>
		public void EnableEventStory( bool isEnable )
		{
			// Hiding the menu also destroys a banner loading icon whose image has not yet arrived;
			// showing it creates nothing.
			this.objectBase.SetActive( isEnable );
			if( !isEnable && this.loadIcon != null )
			{
				Destroy(this.loadIcon);
				this.loadIcon = null;
			}
		}

		/// <summary>
		/// メニューのイベント一覧の有効無効を設定する.
		/// </summary>
		/// <param name="isEnable">有効無効</param>
		public void EnableEventStoryList( bool isEnable )
		{
			this.objectEventStoryList.SetActive( isEnable );
			
			// 有効化
			if( isEnable )
			{
				// If the DB has events, the scroll list is initialized and filled from a copy of
				// the DB list. If it has none, only the no-records object is shown.
				if( AlbumSceneManager.Instance.DBEvent.GetList().Count > 0 )
				{
					this.eventList = new List<AlbumDBEvent.EventListData>( AlbumSceneManager.Instance.DBEvent.GetList() );
					this.controllerEventStoryList.Initialize( null );
					this.controllerEventStoryList.UpdateList( this.eventList );

					if( this.isFirstTimeCalculationScrollYGroupList)
					{
					}
					else
					{
						// The saved content position is applied only when the first-time flag from
						// OnInitailize is false, that is, after a restore.
						this.controllerEventStoryList.MoveToTargetPosition( this.restoreEventListScrollPosition, 0.0f );
					}
				}
				else
				{
					this.objectNoRecordsList.SetActive( isEnable );
				}
			}
			// 無効化
			else
			{
				if( AlbumSceneManager.Instance.DBEvent.GetList().Count > 0 )
				{
					// The content position is read before Terminate, so that the next enable can
					// move back to it; the local copy of the list is then dropped.
					this.restoreEventListScrollPosition = this.controllerEventStoryList.GetContentPosition();
					this.controllerEventStoryList.Terminate();
					this.eventList = null;
				}
				else
				{
					this.objectNoRecordsList.SetActive( isEnable );
				}
			}
		}

		/// <summary>
		/// 表示中イベントストーリー情報.
		/// </summary>
		/// <returns></returns>
		public void SetDispEventStoryData( AlbumDBEvent.EventListData data )
		{
			this.dispEventStoryData = data;
		}
		
		/// <summary>
		/// 選択したイベントストーリーを有効無効にする.
		/// </summary>
		/// <param name="isEnable"></param>
		public void EnableEventStorySelectList( bool isEnable )
		{
			this.objectEventStorySelectList.SetActive( isEnable );

			// 有効化
			if( isEnable )
			{
				// 表示中のイベントストーリーがない場合は復元する機能IDのイベントを設定する.
				if( this.dispEventStoryData == null )
				{
					// FirstOrDefault yields null when no DB event has a masterFeatureID equal to
					// RestoreDispFeatureID.
					this.dispEventStoryData = AlbumSceneManager.Instance.DBEvent.GetList().FirstOrDefault( ( d )=> d.masterFeatureID == this.RestoreDispFeatureID );
				}

				// ヘッダーの設定.
				this.SetupHeaderEventStorySelect();

				// 表示リストの生成.
				this.CreateEventStorySelectList();

				// Set after the nodes are created, so that UpdateLate positions the scroll only
				// once nodes exist under the layout group.
				this.isRequestChangeRestoreScrollYStoryList = true;
			}
			// 無効化
			else
			{
				// 次ストーリーの自動再生を行わないならスクロール値をリセットする.
				if( ! AlbumSceneManager.Instance.IsNextPlayStory )
				{
					// While the next story is auto-played, the stored position is kept, so the
					// list can reopen where it was tapped.
					this.RestoreScrollYStoryList = 2.0f;
				}

				// ヘッダー削除.
				DeleteHeaderEventStorySelect();

				// 表示リストの削除.
				this.DeleteEventStorySelectList();

				// アイコンとイメージ削除.
				// 先に読み込み途中データを削除してからロードしているデータを削除する.
				SingletonBehaviour< AsyncLoadingManager >.Instance.ClearRequest( ( int )AlbumScene.SceneRequestID.EventStorySelect );
				SingletonBehaviour< AsyncLoadingManager >.Instance.ClearLoadedData( ( int )AlbumScene.SceneRequestID.EventStorySelect );
			}
		}

		/// <summary>
		/// ヘッダーの生成.
		/// </summary>
		private void SetupHeaderEventStorySelect()
		{
			// Needs dispEventStoryData to be set. The header text is the feature master's
			// description for that event's masterFeatureID.
			Quanonia.Feature featureMaster = MasterUtil.GetFeatureByFeatureId(this.dispEventStoryData.masterFeatureID);

			// 説明.
			this.textDescription.text = featureMaster.description;

			// 中オープンアイコンの表示非表示.
			this.objectOpenIcon.SetActive( false );

			// LOADING中アイコン表示.
			this.loadIcon = LoadingIcon.CreateLoadingIcon(this.objectLoadingImage.transform, Vector3.zero);
			// Until the banner arrives, the loading icon is shown, the raw image is disabled and
			// the open icon stays hidden.
			this.loadIcon.SetActive( true );
			this.objectLoadingImage.SetActive( true );
			this.rawImageLoadingImage.enabled = false;

			// バナー画像読み込み.
			string		filename = AlbumDBEvent.GetBannerFilename( this.dispEventStoryData );
			// The completion callback swaps the loading icon for the loaded texture and only then
			// shows the open icon, according to isOpen. Using the EventStorySelect request ID ties
			// this load to the clear in EnableEventStorySelectList's disable path.
			SingletonBehaviour< AsyncLoadingManager >.Instance.Request( ( int )AlbumScene.SceneRequestID.EventStorySelect, AsyncLoadingManager.Category.AssetBundle, AlbumDBEvent.GetFullPathBanner( filename ), filename, AsyncLoadingManager.Option.None,
				( req ) => 
				{
					Texture2D data = SingletonBehaviour< AsyncLoadingManager >.Instance.GetData< Texture2D >( req.dataPath, req.inDataName );
					this.rawImageLoadingImage.enabled = true;
					this.rawImageLoadingImage.texture = data;
					Destroy( this.loadIcon );
					this.loadIcon = null;
					this.objectOpenIcon.SetActive( this.dispEventStoryData.isOpen );
				},
				null, false
			);
		}

		/// <summary>
		/// ヘッダーの破棄.
		/// </summary>
		private void DeleteHeaderEventStorySelect()
		{
			// Needed only while the banner load is unfinished, because the completion callback
			// already destroys and nulls the icon.
			if( this.loadIcon != null )
			{
				Destroy( this.loadIcon );
				this.loadIcon = null;
			}
		}

		/// <summary>
		/// イベントストーリー選択表示を生成する.
		/// </summary>
		private void CreateEventStorySelectList()
		{
			// Builds one node per entry in the event's eventStoryList and appends each to
			// storyItemList. That list is not cleared here, so DeleteEventStorySelectList must run
			// before it is built again.
			foreach( AlbumDBEvent.EventStoryData data in this.dispEventStoryData.eventStoryList )
			{
				var menuItem = new MenuItemStory();

				menuItem.prefabInstance = Instantiate( this.prefabEventStoryTopicListNode );
				menuItem.controller     = menuItem.prefabInstance.GetComponent< EventStoryTopicListNodeController >();

				menuItem.prefabInstance.SetActive( true );
				// Passing false for worldPositionStays keeps the prefab's local values, so the
				// vertical layout group can place the node.
				menuItem.prefabInstance.transform.SetParent( this.verticalLayoutGroupEventStorySelectList.transform, false );

				menuItem.data = data;

				// The title always comes from storyIDBefore, twin nodes included.
				Quanonia.Story storyMaster = MasterUtil.GetStory( data.storyIDBefore );
				
				// STORYロック中の場合.
				if( menuItem.data.isNodeLock )
				{
					// A locked node gets its title and the open-condition text but no tap
					// callback.
					menuItem.controller.SetupLock( storyMaster.title, AlbumDBEvent.GetTextEventStoryOpenCondition( menuItem.data ) );
				}
				else
				{
					// STORY型の場合.
					if( menuItem.data.storyType == ( long )AlbumDefine.StoryType.SINGLESTORY )
					{
						// Each lambda captures the menuItem declared inside the loop, so each
						// button acts on its own node. The flag passed in is true when storyTarget
						// is MALE.
						menuItem.controller.SetupSingleStory( storyMaster.title, () =>
							this.TapButtonSinglePlayStory( menuItem ), ( menuItem.data.storyTarget == ( int )AlbumDefine.StoryTarget.MALE ), menuItem.data.isNodeNew );
					}
					// TWIN型の場合.
					else
					{
						// Twin nodes get separate before and after buttons; the after button's
						// lock state and both new marks come from the story data.
						menuItem.controller.SetupTwinStory( storyMaster.title, () =>
							this.TapButtonTwinPlayStoryBefore( menuItem ), () => this.TapButtonTwinPlayStoryAfter( menuItem ), menuItem.data.isAfterLock, menuItem.data.isBeforeNew, menuItem.data.isAfterNew );
					}
				}

				// アイテムリストに追加する.
				this.storyItemList.Add( menuItem );
			}
		}

		/// <summary>
		/// イベントストーリー選択表示を破棄する.
		/// </summary>
		private void DeleteEventStorySelectList()
		{
			foreach( MenuItemStory menu in this.storyItemList )
			{
				// Unparenting first takes the node out of the layout group at once, since Unity's
				// Destroy removes the object only at the end of the frame.
				menu.prefabInstance.transform.SetParent( null, false );
				Destroy( menu.prefabInstance );
				menu.controller = null;
			}

			this.storyItemList.Clear();
		}

		#region EventStorySelectCallback

		/// <summary>
		/// タップ時の処理.
		/// </summary>
		/// <param name="menuItemStory">説明を表示するメニュー要素</param>
		private void TapButtonSinglePlayStory( MenuItemStory menuItemStory )
		{
			// A single node is checked against isNodeLock, whereas the twin handlers check
			// isBeforeLock or isAfterLock.
			if( !menuItemStory.data.isNodeLock )
			{
				this.selectMenuItemStory = menuItemStory;

				// The current normalized position is stored before playback, so that UpdateLate
				// can restore it when the list is shown again.
				this.RestoreScrollYStoryList = scrollRectEventStorySelectList.verticalNormalizedPosition;

				// 読んだフラグを立てる.
				AlbumSceneManager.Instance.DBEvent.UpdatePlayed(true, menuItemStory.data.masterFeatureID, menuItemStory.data.storyTarget, false );
				
				// ストーリー再生.
				AlbumSceneManager.Instance.PlayStory( menuItemStory.data.storyIDBefore, menuItemStory.controller.GetTransitionAnimationControllerButtonOnly() );
			}
		}

		/// <summary>
		/// 話題のタップ時の処理.
		/// </summary>
		/// <param name="menuItemStory">再生データ</param>
		private void TapButtonTwinPlayStoryBefore( MenuItemStory menuItemStory )
		{
			if( ! menuItemStory.data.isBeforeLock )
			{
				// Plays storyIDBefore with the first button's transition controller and marks it
				// played with false as the last argument.
				this.selectMenuItemStory = menuItemStory;

				this.RestoreScrollYStoryList = scrollRectEventStorySelectList.verticalNormalizedPosition;

				// 読んだフラグを立てる.
				AlbumSceneManager.Instance.DBEvent.UpdatePlayed(true, menuItemStory.data.masterFeatureID, menuItemStory.data.storyTarget, false );
				
				// ストーリー再生.
				AlbumSceneManager.Instance.PlayStory( menuItemStory.data.storyIDBefore, menuItemStory.controller.GetTransitionAnimationControllerButton01() );
			}
		}

		/// <summary>
		/// 今後の話題のタップ時の処理.
		/// </summary>
		/// <param name="menuItemStory">再生データ</param>
		private void TapButtonTwinPlayStoryAfter( MenuItemStory menuItemStory )
		{
			if( ! menuItemStory.data.isAfterLock )
			{
				// Plays storyIDAfter with the second button's transition controller. This is the
				// only handler that passes true as UpdatePlayed's last argument.
				this.selectMenuItemStory = menuItemStory;

				this.RestoreScrollYStoryList = scrollRectEventStorySelectList.verticalNormalizedPosition;

				// 読んだフラグを立てる.
				AlbumSceneManager.Instance.DBEvent.UpdatePlayed(true, menuItemStory.data.masterFeatureID, menuItemStory.data.storyTarget, true );
				
				// ストーリー再生.
				AlbumSceneManager.Instance.PlayStory( menuItemStory.data.storyIDAfter, menuItemStory.controller.GetTransitionAnimationControllerButton02() );
			}
		}

		#endregion EventStorySelectCallback
	}
}
