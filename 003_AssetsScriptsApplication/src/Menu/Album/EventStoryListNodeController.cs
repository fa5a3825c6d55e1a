/*
 * Fills one reusable node of the event scroll list with an event's feature title, description and
 * banner, and on tap asks AlbumSceneManager to switch to story selection for that event.
 * UpdateNodeInner runs with each event assigned to the node. When the feature ID changes, the old
 * banner's request and loaded data are released before a new load starts under the EventStoryList
 * request ID. Destroying any node clears every request and all loaded data under that ID.
 */
using Assets.Scripts.Application;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Album.DB;
using Assets.Scripts.Application.UI;

using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Album
{
	/// <summary>
	/// ストーリーリスト上のノード.
	/// </summary>
	public class EventStoryListNodeController : ScrollListNode
	{
		/// <summary>
		/// ノードのオブジェクト.
		/// </summary>
		[SerializeField]
		private GameObject objectBase = null;

		/// <summary>
		/// ノードのボタン.
		/// </summary>
		[SerializeField]
		private UIButton buttonNode = null;

		/// <summary>
		/// タイトルテキスト.
		/// </summary>
		[SerializeField]
		private Text textTitle = null;

		/// <summary>
		/// 説明テキスト.
		/// </summary>
		[SerializeField]
		private Text textDescription = null;
		
		/// <summary>
		/// 中イメージ読み込み箇所オブジェクト.
		/// </summary>
		[SerializeField]
		private GameObject objectLoadingImage = null;

		/// <summary>
		/// 中イメージ読み込み箇所.
		/// </summary>
		[SerializeField]
		private RawImage rawImageLoadingImage = null;

		/// <summary>
		/// 中オープンアイコンのオブジェクト.
		/// </summary>
		[SerializeField]
		private GameObject objectOpenIcon = null;
		
		/// <summary>
		/// 中忙しいアイコン.
		/// </summary>
		private GameObject loadIcon;

		/// <summary>
		/// 表示しているデータ.
		/// </summary>
		private AlbumDBEvent.EventListData nodeData;

		/// <summary>
		/// 初期化.
		/// </summary>
		private void Awake()
		{
			// Registered once per instance. The handler reads nodeData when the tap happens, so it
			// follows whichever event the node holds at that moment.
			this.buttonNode.onClick.AddListener( OnSelectNode );
		}

		/// <summary>
		/// 終了.
		/// </summary>
		private void OnDestroy()
		{
			// ノードに表示していたものを削除する.bundle削除ではない.
			SingletonBehaviour< AsyncLoadingManager >.Instance.ClearRequest( ( int )AlbumScene.SceneRequestID.EventStoryList );
			// Clears by request ID only, so it drops the banners of every node loaded under
			// EventStoryList, not just this node's.
			SingletonBehaviour< AsyncLoadingManager >.Instance.ClearLoadedData( ( int )AlbumScene.SceneRequestID.EventStoryList );

			// アイコン破棄.
			if( this.loadIcon != null )
			{
				Destroy(this.loadIcon);
				this.loadIcon = null;
			}
		}

		/// <summary>
		/// ノードの更新.
		/// </summary>
		/// <param name="data">データ</param>
		protected override void UpdateNodeInner( object data )
		{
			var playStoryData = data as AlbumDBEvent.EventListData;

			// ノードを抜けていたら破棄する.
			if( this.nodeData != null && this.nodeData.masterFeatureID != playStoryData.masterFeatureID )
			{
				this.ClearLoadedIcon();
			}

			this.nodeData = playStoryData;

			Quanonia.Feature featureMaster = MasterUtil.GetFeatureByFeatureId(this.nodeData.masterFeatureID);

			this.textTitle.text       = featureMaster.title;
			this.textDescription.text = featureMaster.description;

			// イメージ取得に要求.
			this.LoadRequestIcon();
		}

		/// <summary>
		/// 中アイコン読み込み要求.
		/// </summary>
		private void LoadRequestIcon()
		{
			// LOADING中アイコン表示.
			if( this.loadIcon != null )
			{
				// Any earlier icon is destroyed first, so repeated updates leave at most one icon
				// in the image area.
				Destroy( this.loadIcon );
			}
			this.loadIcon = LoadingIcon.CreateLoadingIcon( this.objectLoadingImage.transform, Vector3.zero );
			this.loadIcon.SetActive( true );
			this.objectLoadingImage.SetActive( true );
			this.objectOpenIcon.SetActive( false );
			this.rawImageLoadingImage.enabled = false;
			
			// バナー画像ロード.
			{
				var textureload = AlbumDBEvent.GetBannerFilename( this.nodeData );
				// When the load completes, the texture replaces the loading icon and the open icon
				// follows the isOpen value of nodeData at that moment.
				SingletonBehaviour< AsyncLoadingManager >.Instance.Request( ( int )AlbumScene.SceneRequestID.EventStoryList, AsyncLoadingManager.Category.AssetBundle, AlbumDBEvent.GetFullPathBanner( textureload ), textureload, AsyncLoadingManager.Option.None,
					( req ) => 
					{
						Texture2D data = SingletonBehaviour< AsyncLoadingManager >.Instance.GetData< Texture2D >( req.dataPath, req.inDataName );
						
						this.rawImageLoadingImage.enabled = true;
						this.rawImageLoadingImage.texture = data;
						Destroy( this.loadIcon );
						this.loadIcon = null;
						this.objectOpenIcon.SetActive( this.nodeData.isOpen );
					},
					null, false
				);
			}
		}

		/// <summary>
		/// ノード選択毎.
		/// </summary>
		private void OnSelectNode()
		{
			// Taps before any data has been assigned do nothing.
			if( this.nodeData != null )
			{
				// 状態をストーリー選択に変更する.
				AlbumSceneManager.Instance.ChangeStateEventStorySelectStory( this.nodeData );
			}
		}

		/// <summary>
		/// 表示中のアイコンを破棄.
		/// </summary>
		private void ClearLoadedIcon()
		{
			// アイコン破棄.
			if( this.loadIcon != null )
			{
				Destroy( this.loadIcon );
				this.loadIcon = null;
			}

			var filename = AlbumDBEvent.GetBannerFilename( nodeData );
			var fullpath = AlbumDBEvent.GetFullPathBanner( filename );
			// 読み込み途中データを削除してからロードしているデータを削除する.
			SingletonBehaviour< AsyncLoadingManager >.Instance.ClearRequest( fullpath, filename, AsyncLoadingManager.Option.None );
			SingletonBehaviour< AsyncLoadingManager >.Instance.ClearLoadedData( ( int )AlbumScene.SceneRequestID.EventStoryList, fullpath, filename );
		}

		/// <summary>
		/// ノードの設定.
		/// </summary>
		public void Setup( string title, string description, bool isOepn )
		{
			// Sets the texts and the open icon directly, without requesting a banner.
			this.textTitle.text = title;
			this.textDescription.text = description;
			this.objectOpenIcon.SetActive( isOepn );
		}

		/// <summary>
		/// 中イメージ読み込み箇所有効化.
		/// </summary>
		/// <param name="isEnable"></param>
		public void EnableLoadingImage( bool isEnable )
		{
			this.objectLoadingImage.SetActive( isEnable );
		}
		
		/// <summary>
		/// 中イメージ有効化.
		/// </summary>
		/// <param name="isEnable"></param>
		public void EnableRawImageLoadinImage( bool isEnable )
		{
			this.rawImageLoadingImage.enabled = isEnable;
		}

		/// <summary>
		/// 中イメージのテクスチャを設定.
		/// </summary>
		/// <param name="texture"></param>
		public void SetTextureRawImageLoadingImage( Texture2D texture )
		{
			this.rawImageLoadingImage.texture = texture;
		}
	}
}
