/*
 * Fills the album's member memories summary panel. Enable(true) reads AlbumSceneManager's member
 * list data, writes the collection counts and the Dear point total, and loads the member icon
 * through SimpleLoadingImage, hiding the pager, change button and ranking board. The oshimen badge
 * is switched off first and set from the data only in the image-load callback. Enable(false) hides
 * the base object and destroys the loaded image. SetActionDearPointDetails adds a listener to the
 * details button; each call adds another listener without removing earlier ones.
 */
using Assets.Scripts.Application.Menu.Album.DB;
using Assets.Scripts.Application.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Album
{
	/// <summary>
	/// アルバムシーンアイドルメモリー画面制御クラス
	/// </summary>
	public class AlbumGirlsMemoriesController : ControllerBase
	{
		/// <summary>
		/// Enable toggles this object's active state to show or hide the whole panel.
		/// </summary>
		[SerializeField] private GameObject objectBase;						//!< 全体操作用
		[SerializeField] private GameObject objectMemoriesBoard;			//!< アイドルメモリーパネル
		[SerializeField] private Text textCollectAllNum;					//!< アイドルメモリー収集数
		[SerializeField] private Text textStoryCollectNum;					//!< ストーリー収集数
		[SerializeField] private Text textMovieCollectNum;					//!< ムービー収集数
		[SerializeField] private Text textPhotoCollectNum;					//!< 写真収集数
		[SerializeField] private Text textVoiceCollectNum;					//!< ボイス収集数
		[SerializeField] private GameObject objectPagerGroup;				//!< ページャー群
		[SerializeField] private GameObject objectChangeButton;				//!< 切り替えボタン
		[SerializeField] private GameObject objectRankingBoard;             //!< ランキング画面
		[SerializeField] private GameObject objectDearPointPlate;			//!< Dearポイントプレート
		[SerializeField] private Text textTotalDearPoint;					//!< Dearポイント総獲得数
		[SerializeField] private UIButton buttonDearPointDetails;			//!< Dearポイント詳細遷移ボタン
		[SerializeField] private GameObject objectMemberImage;				//!< メンバーイメージ親オブジェクト
		[SerializeField] private RawImage rawImageMemberImage;				//!< メンバーイメージ
		[SerializeField] private GameObject objectOshimenBadge;				//!< めっちゃ推し煌びやかエフェクト

		// スプライト関連
		private SimpleLoadingImage loadImage = new SimpleLoadingImage();	//!< 読み込みクラス

		/// <summary>
		/// 有効化
		/// </summary>
		/// <param name="isEnable">有効必要</param>
		public void Enable( bool isEnable )
		{
			// 全体操作用
			objectBase.SetActive( isEnable );

			// 有効であればデータ設定
			if( isEnable )
			{
				// 表示用データ取得
				var dispData = AlbumSceneManager.Instance.GetMemberListData();

				// 数値設定
				textCollectAllNum.text = Util.ParameterTextUtil.CollectionNum( dispData.allCollectNum );
				// Each category shows its collected count against that category's total.
				textStoryCollectNum.text = Util.ParameterTextUtil.Fraction3( dispData.storyCollectNum, dispData.storyTotalNum );
				textMovieCollectNum.text = Util.ParameterTextUtil.Fraction3( dispData.movieCollectNum, dispData.movieTotalNum );
				textPhotoCollectNum.text = Util.ParameterTextUtil.Fraction3( dispData.photoCollectNum, dispData.photoTotalNum );
				textVoiceCollectNum.text = Util.ParameterTextUtil.Fraction3( dispData.voiceCollectNum, dispData.voiceTotalNum );
                // The total Dear point count is formatted by ParameterTextUtil.Dearpoint.
                textTotalDearPoint.text = Util.ParameterTextUtil.Dearpoint( dispData.dearpointTotal );

                //めっちゃ推し
                objectOshimenBadge.SetActive( false );

                // メンバー画像
                string mName = MasterUtil.GetMeberIconMFileName( dispData.masterMemberID );
                // The icon file name from MasterUtil serves as both arguments; the badge is set
                // only when the load callback runs, so it can't appear before the image.
                loadImage.SetUp( 40101, mName, mName, objectMemberImage, rawImageMemberImage, Vector3.zero,
                    () => { objectOshimenBadge.SetActive( dispData.isOshimen ); } );	// 画像読み込み完了のコールバック

                // 不要なレイアウトを非表示
                objectPagerGroup.SetActive( false );
				// These layouts are turned off every time the panel is enabled.
				objectChangeButton.SetActive( false );
                objectRankingBoard.SetActive( false );
			}
			else
			{
				// 読み込み物破棄
				loadImage.Destroy();
			}
		}

		/// <summary>
		/// Dearポイントタップ時アクションセット
		/// </summary>
		/// <param name="action"></param>
		public void SetActionDearPointDetails( UnityEngine.Events.UnityAction action )
		{
			// Listeners accumulate, so calling this twice makes one tap run both actions.
			buttonDearPointDetails.onClick.AddListener( action );
		}
	}
}
