/*
 * Fills the result screen's guest panel with the helper user from the puzzle result: leader card
 * thumbnail, level, name, comment and the leader's first active skill. The follow and unfollow
 * buttons call FriendService and, on success, update its local Follows list and redraw the status.
 * InitializeGuestStatus derives button and icon visibility only from whether the helper's uid
 * appears in FriendService.Follows and FriendService.Followers.
 */
using System.Linq;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Menu.LiveLesson.Util;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using I2.Loc;
using Quanonia;
using Dorvatro;
using Proto;
using UnityEngine;
using UnityEngine.UI;
using Brarevel.in_build_se;

namespace Assets.Scripts.Application.GameResult
{
	public class RewardGuestController : MonoBehaviour
	{
		[SerializeField] private RectTransform iconRoot;
		[SerializeField] private Text levelLabel;
		[SerializeField] private Text guestNameLabel;
		[SerializeField] private Text commentLabel;
		[SerializeField] private Text skillName;
		[SerializeField] private Text skillLevelLabel;
		[SerializeField] private Text guestCharaLevelLabel;

		[SerializeField] private UIButton followButton;
		[SerializeField] private UIButton unFollowButton;

		/// <summary>
		/// フォロー
		/// </summary>
		[SerializeField] private Image followIcon;

		/// <summary>
		/// フォロワー
		/// </summary>
		[SerializeField] private Image followerIcon;

		/// <summary>
		/// フレンド
		/// </summary>
		[SerializeField] private Image friendIcon;

		/// <summary>
		/// フォローしていない
		/// </summary>
		[SerializeField] private Image notFollowIcon;

		private bool hasRequest;

		private ListUser helper;

		public void Initialize(TextureMakerController textureMaker, PuzzleResult puzzleResult)
		{
			helper = puzzleResult.helper;

			// Without a helper the whole panel is hidden and nothing else is set up, so helper
			// stays null.
			if (helper == null)
			{
				gameObject.SetActive(false);
				return;
			}

			var helperLeader = helper.leader;
			InitializeGuestStatus(helper);
			var property = MasterUtil.GetCardProperty(helperLeader);
			// Only the first active skill of the leader's card property is shown.
			var activeSkillMaster = MasterUtil.GetCardActiveSkillList(property).FirstOrDefault();
			CardThumbnailUtil.Create(helperLeader, CardThumbnailBaseController.ThumbnailType.CharacterPuzzle, textureMaker, iconRoot);

			//フォロワー表示用のレベルラベル
			var text = string.Empty;
			// The LabelLv term is used as a format string for both the guest level and the skill
			// level below.
			LocalizationManager.TryGetTermTranslation("LabelLv", out text);
			levelLabel.text = string.Format(text, helper.level);
			//ゲスト名
			guestNameLabel.text = helper.name;
			//コメント文
			commentLabel.text = helper.comment;
			//アクティブスキル名
			skillName.text = activeSkillMaster.name;
			//スキルレベル
			skillLevelLabel.text = string.Format(text, helperLeader.active_skill_level);
		}

		/// <summary>
		/// Kept separate from Initialize. The handlers read helper when clicked, so Initialize must
		/// have stored a non-null helper before either button is pressed.
		/// </summary>
		public void InitializeListener()
		{
			followButton.onClick.AddListener(() =>
		    {
		        Singleton<Sound>.Instance.PlayInBuildSE(in_build_se.SE0001);
				StartCoroutine(FriendService.RequestFollow(helper.uid,result =>
				{
					if (result)
					{
						// Adding locally keeps the button and icon state in step with the server
						// without reloading the follow list.
						FriendService.Follows.Add(helper);
						InitializeGuestStatus(helper);
					}
				},true));
			});

			unFollowButton.onClick.AddListener(() =>
		    {
		        Singleton<Sound>.Instance.PlayInBuildSE(in_build_se.SE0001);
				StartCoroutine(FriendService.RequestUnfollow(helper.uid,result =>
				{
					if (result)
					{
						// Matches by uid rather than by reference, since the entry in Follows may
						// be a different object from helper.
						var user = FriendService.Follows.FirstOrDefault(arg1 => arg1.uid == helper.uid);
						FriendService.Follows.Remove(user);
						InitializeGuestStatus(helper);
					}
				},true));
			});
		}

		/// <summary>
		/// Exactly one of the four icons ends up active. Following and being followed back gives
		/// the friend icon, following only gives the follow icon, being followed only gives the
		/// follower icon, and neither gives the not-following icon. All four are cleared first so a
		/// previous state does not stay visible.
		/// </summary>
		private void InitializeGuestStatus(ListUser helper)
		{
			//ボタン表示切替
			var hasFollow = FriendService.Follows.Any(arg1 => arg1.uid == helper.uid);
			followButton.gameObject.SetActive(!hasFollow);
			unFollowButton.gameObject.SetActive(hasFollow);


			//アイコン表示切替
			friendIcon.gameObject.SetActive(false);
			followIcon.gameObject.SetActive(false);
			notFollowIcon.gameObject.SetActive(false);
			followerIcon.gameObject.SetActive(false);

			if (hasFollow)
			{
				if (FriendService.Followers.Any(arg1 => arg1.uid == helper.uid))
				{
					friendIcon.gameObject.SetActive(true);
				}
				else
				{
					followIcon.gameObject.SetActive(true);
				}
			}
			else
			{
				if (FriendService.Followers.Any(arg1 => arg1.uid == helper.uid))
				{
					followerIcon.gameObject.SetActive(true);
				}
				else
				{
					notFollowIcon.gameObject.SetActive(true);
				}
			}
		}
	}
}
