using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Common
{
	/// <summary>
	/// ランキング報酬画面ユーザー情報
	/// </summary>
	public class RankingUserInfo : MonoBehaviour
	{
		//　各ユーザーの情報表示処理
		private const string TermLevel = "LabelLv";

		/// <summary>
		/// Text:順位(1～3位)
		/// </summary>
		[SerializeField]
		private RankingTopRank rankTop;

		/// <summary>
		/// Object:順位(4位以下)
		/// </summary>
		[SerializeField]
		private GameObject rankObj;

		/// <summary>
		/// Text:順位(4位以下)
		/// </summary>
		[SerializeField]
		private Text rankText;

		/// <summary>
		/// Text:得点
		/// </summary>
		[SerializeField]
		private Text scoreText;

		/// <summary>
		/// Text:ユーザー名
		/// </summary>
		[SerializeField]
		private Text userNameText;

		/// <summary>
		/// Text:ユーザーレベル
		/// </summary>
		[SerializeField]
		private Text userLevelText;

		/// <summary>
		/// Transform:デッキ情報
		/// </summary>
		[SerializeField]
		private Transform thumbnailRoot;

		/// <summary>
		/// Object:フォローなし
		/// </summary>
		[SerializeField]
		private GameObject notFollow;

		/// <summary>
		/// Object:フォロー中
		/// </summary>
		[SerializeField]
		private GameObject follow;

		/// <summary>
		/// Object:フォロワー
		/// </summary>
		[SerializeField]
		private GameObject follower;

		/// <summary>
		/// Object:フレンド
		/// </summary>
		[SerializeField]
		private GameObject friend;
		
		/// <summary>
		/// ランキング情報を更新
		/// </summary>
		/// <param name="rank">順位</param>
		/// <param name="score">得点</param>
		/// <param name="info">ユーザー情報</param>
		/// <param name="thumbnail">デッキ情報</param>
		public void UpdateInfo(long rank, long score, Proto.ListUser info, Transform thumbnail)
		{
			// Ranks up to 3 use the dedicated top-rank display, and a rank of 0 or below also
			// falls into it.
			this.rankTop.gameObject.SetActive(rank <= 3);
			this.rankTop.SetRank(rank);

			// The plain rank label shows exactly when the top-rank object is hidden, so this must
			// run after the line that sets that object's active state.
			this.rankObj.SetActive(!this.rankTop.gameObject.activeSelf);
			// The label text is written even when it is hidden, so switching between the two
			// displays needs no extra update.
			this.rankText.text = rank.ToString();

			this.UpdateInfoNoRank(score, info, thumbnail);
		}

		/// <summary>
		/// 順位を含まないランキング情報を更新
		/// </summary>
		/// <param name="score">得点</param>
		/// <param name="info">ユーザー情報</param>
		/// <param name="thumbnail">デッキ情報</param>
		public void UpdateInfoNoRank(long score, Proto.ListUser info, Transform thumbnail)
		{
			this.scoreText.text = StringUtil.NumToCommaStr(score);
			this.userNameText.text = info.name;
			// The localized level term is used as a format string, so its translation needs a {0}
			// placeholder for the level.
			this.userLevelText.text = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(TermLevel), info.level);

			// フレンド情報
			SetFollowIcon(Assets.Scripts.Application.Service.FriendService.GetFollowType(info));

			// サムネイル情報
			thumbnail.SetParent(this.thumbnailRoot, false);
			// SetParent with worldPositionStays false keeps the old local values, so scale,
			// position and rotation are reset here to place the thumbnail at the root's origin at
			// unit size.
			thumbnail.localScale = Vector3.one;
			thumbnail.localPosition = Vector3.zero;
			thumbnail.localRotation = Quaternion.identity;
		}

		/// <summary>
		/// フォローアイコンの更新
		/// </summary>
		/// <param name="type">フォロータイプ</param>
		private void SetFollowIcon( Assets.Scripts.Application.Service.FriendService.FollowType type )
		{
			// If any of the four icon objects is unassigned, none of them is touched and the
			// previous icon state stays.
			if( this.notFollow == null || this.follow == null || this.follower == null || this.friend == null )
			{
				return;
			}
			// For a known follow type, exactly one of the four icons ends up active.
			this.notFollow.SetActive( type == Assets.Scripts.Application.Service.FriendService.FollowType.NotFollow );
			this.follow.SetActive( type == Assets.Scripts.Application.Service.FriendService.FollowType.Follow );
			this.follower.SetActive( type == Assets.Scripts.Application.Service.FriendService.FollowType.Follower );
			this.friend.SetActive( type == Assets.Scripts.Application.Service.FriendService.FollowType.Friend );
		}
	}
}
