/*
 * Shows another user's profile and lets the viewer follow, unfollow, block or unblock them.
 * StartController takes the list node and the profile. It fills the level, names, comment and id,
 * the clamped intimacy and memory counts, the unit thumbnails and the per-attribute score sums. It
 * also loads the favourite member's picture in a coroutine. Button handlers check the node's
 * follow/block status and the scene manager's limits. They either open another dialog through
 * FriendSceneManager's DialogController or post a request. On success they update the shared
 * counts and the node status, then refresh the icons and buttons through UpdateFollowStatus.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using UniRx;

using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Localizations;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;

namespace Assets.Scripts.Application.Menu.Friend
{
	/// <summary>フレンドのプロフィールダイアログ管理クラス</summary>
	public class ProfileDialogController : DialogControllerBase
	{
		[SerializeField]
		private UIButton closeButton = null;
		[SerializeField]
		private UIButton followButton = null;
		[SerializeField]
		private UIButton unfollowButton = null;
		[SerializeField]
		private UIButton blockButton = null;
		[SerializeField]
		private UIButton unblockButton = null;
		[SerializeField]
		private Text levelText = null;
		[SerializeField]
		private Text nameText = null;
		[SerializeField]
		private Text commentText = null;
		[SerializeField]
		private RawImage memberImage = null;
		[SerializeField]
		private Text memberName = null;
		[SerializeField]
		private Text dearPointText = null;
		[SerializeField]
		private Text dearPointAllText = null;
		[SerializeField]
		private Text dearPointRankText = null;
		[SerializeField]
		private GameObject dearPointRankObj = null;
		/// <summary>
		/// Indexed by score attribute: the text at position i shows the summed score of attribute
		/// value i.
		/// </summary>
		[SerializeField]
		private List<Text> attrScoresText = null;
		[SerializeField]
		private Text memoryTotalNumText = null;
		[SerializeField]
		private Text memoryStoryNumText = null;
		[SerializeField]
		private Text memoryStoryMaxText = null;
		[SerializeField]
		private Text memoryMovieNumText = null;
		[SerializeField]
		private Text memoryMovieMaxText = null;
		[SerializeField]
		private Text memoryPhotoNumText = null;
		[SerializeField]
		private Text memoryPhotoMaxText = null;
		[SerializeField]
		private Text memoryVoiceNumText = null;
		[SerializeField]
		private Text memoryVoiceMaxText = null;
		[SerializeField]
		private GameObject blockOnObj = null;
		[SerializeField]
		private GameObject blockOffObj = null;
		[SerializeField]
		private GameObject followIcon = null;
		[SerializeField]
		private GameObject followerIcon = null;
		[SerializeField]
		private GameObject friendIcon = null;
		[SerializeField]
		private GameObject otherIcon = null;
		/// <summary>
		/// One slot per unit position. Slot 0 holds the unit card whose idx is 1.
		/// </summary>
		[SerializeField]
		private List<GameObject> thumbnailParentList = null;
		/// <summary>
		/// Not serialized. Thumbnails are created under thumbnailParentList on the first
		/// StartController after an EndController, and released and cleared in EndController.
		/// </summary>
		private List<CardThumbnailBaseController> thumbnailList = null;
		[SerializeField]
		private Text userIdText = null;
		[SerializeField]
		private UIButton userIdCopyButton = null;

		/// <summary>
		/// The list node whose status is read and changed by the follow and block handlers.
		/// </summary>
		private FriendListNode parent = null;
		private Proto.Profile profile = null;
		/// <summary>
		/// Kept so EndController can report false to the opener when this dialog closes.
		/// </summary>
		private System.Action<bool> returnConfirmCallback = null;

		/// <summary>
		/// Back-key redirect set up in StartController and disposed in EndController.
		/// </summary>
		private System.IDisposable backKeyEvent = null;

		/// <summary>
		/// Passed by ref to every Localization.ResolveLabel call in this class.
		/// </summary>
		private LocalizedString localizeText = default(LocalizedString);


		/// <summary>初期化</summary>
		protected override void OnInitailize()
		{
			base.OnInitailize();

			gameObject.SetActive(false);
			
			// Listeners are added once here. The close button ends the dialog directly through
			// EndController.
			closeButton.onClick.AddListener(EndController);
			followButton.onClick.AddListener(SelectFollow);
			unfollowButton.onClick.AddListener(SelectUnfollow);
			blockButton.onClick.AddListener(SelectAddBlock);
			unblockButton.onClick.AddListener(SelectDelBlock);
			// Copies the uid exactly as it is displayed in userIdText.
			userIdCopyButton.onClick.AddListener(() => { ClipBoardPlatform.Instance.SetClipboard(userIdText.text); });
		}

		/// <summary>コントローラ開始</summary>
		public override void StartController(FriendListNode node, object param, System.Action<bool> returnConfirm, System.Action callback)
		{
			// Both the node and the Proto.Profile are required. Without either, the dialog ends at
			// once and nothing is filled in.
			if (node == null || param == null)
			{
				Debug.LogWarning("node or param is null");
				EndController();
				return;
			}

			base.StartController(node, param, returnConfirm, callback);

			returnConfirmCallback = returnConfirm;
			// One character thumbnail is created per parent slot and parented without keeping
			// world position, so it takes the slot's local layout.
			if (thumbnailList == null)
			{
				thumbnailList = new List<CardThumbnailBaseController>();
				foreach (GameObject obj in thumbnailParentList)
				{
					CardThumbnailBaseController cardController = CardThumbnailBaseController.Create(CardThumbnailBaseController.ThumbnailType.Character);
					cardController.SetTextureMaker(FriendSceneManager.Instance.TexMaker);
					cardController.IconType = ThumbnailIconController.ThumbnailType.Other;
					cardController.transform.SetParent(obj.transform, false);
					thumbnailList.Add(cardController);
				}
			}

			parent = node;
			profile = (Proto.Profile)param;

			Dorvatro.Member oshimen = profile.oshimen;

			// Intimacy is looked up for the favourite member only. With no matching entry, point
			// falls back to 0 below.
			var dearPoint = profile.dear_point.FirstOrDefault(m => m.key == oshimen.member_id);
			levelText.text = string.Format(Localization.ResolveLabel(ref localizeText, "UICommon/LabelLv"), profile.level);
			nameText.text = profile.nickname;
			commentText.text = profile.comment.ToString();
			userIdText.text = profile.uid.ToString();
			memberName.text = Localization.ResolveLabel(ref localizeText, string.Format("Label_CharacterName_{0:D3}", oshimen.member_id));

			StartCoroutine(LoadImage(oshimen));
		
			// Values above this cap show the "over" format with the cap. For example, a point of
			// 1,200,000,000 is displayed as the over-format text holding 999999999.
			int limit = 999999999;
			long point = dearPoint != null ? dearPoint.value : 0;
			long point_all = profile.dear_point_all;
			dearPointText.text = point <= limit ? string.Format(Localization.ResolveLabel(ref localizeText, "Friend/LabelIntimacyNumFormat"), point) : string.Format(Localization.ResolveLabel(ref localizeText, "Friend/LabelIntimacyNumOverFormat"), limit);
			dearPointAllText.text = point_all <= limit ? string.Format(Localization.ResolveLabel(ref localizeText, "Friend/LabelIntimacyNumFormat"), point_all) : string.Format(Localization.ResolveLabel(ref localizeText, "Friend/LabelIntimacyNumOverFormat"), limit);
			dearPointRankText.text = string.Format(Localization.ResolveLabel(ref localizeText, "Friend/LabelRanking"), profile.dear_point_rank);

			// The total is capped at 9999 and shown as "9999+", since '+' is a literal in the
			// custom format. Each count and maximum is capped at 999 without a marker: 1200
			// stories show "999".
			int baseLimit = 9999;
			int memoryLimit = 999;
			long total = profile.story + profile.movie + profile.picture + profile.voice;
			long storyNum = profile.story;
			int storyMax = MasterUtil.GetAllStoryNum();
			long movieNum = profile.movie;
			int movieMax = MasterUtil.GetMediaTypeStoryNum(MasterUtil.StoryMediaType.Movie);
			long photoNum = profile.picture;
			int photoMax = MasterUtil.GetCardPictureTotalNum();
			long voiceNum = profile.voice;
			int voiceMax = MasterUtil.GetCardVoiceTotalNum();
			memoryTotalNumText.text = total > baseLimit ? baseLimit.ToString("#0+") : total.ToString();
			memoryStoryNumText.text = (storyNum > memoryLimit ? memoryLimit : storyNum).ToString();
			memoryStoryMaxText.text = (storyMax > memoryLimit ? memoryLimit : storyMax).ToString();
			memoryMovieNumText.text = (movieNum > memoryLimit ? memoryLimit : movieNum).ToString();
			memoryMovieMaxText.text = (movieMax > memoryLimit ? memoryLimit : movieMax).ToString();
			memoryPhotoNumText.text = (photoNum > memoryLimit ? memoryLimit : photoNum).ToString();
			memoryPhotoMaxText.text = (photoMax > memoryLimit ? memoryLimit : photoMax).ToString();
			memoryVoiceNumText.text = (voiceNum > memoryLimit ? memoryLimit : voiceNum).ToString();
			memoryVoiceMaxText.text = (voiceMax > memoryLimit ? memoryLimit : voiceMax).ToString();

			Dictionary<long, long> attrScores = new Dictionary<long, long>();
			// Every slot is hidden first, so slots from a previous profile don't stay visible.
			// Only the positions that hold a card are shown again.
			foreach (GameObject obj in thumbnailParentList)
			{
				obj.SetActive(false);
			}
			foreach (Proto.UnitCard unitCard in profile.unit)
			{
				if(unitCard.card != null)
				{
					// Unit idx is 1-based. For example, idx 3 fills thumbnailParentList[2] and
					// thumbnailList[2].
					int index = (int)unitCard.idx - 1;
					thumbnailParentList[index].SetActive(true);
					thumbnailList[index].SetCardData(unitCard.card, null);

					Quanonia.CardProperty cardProperty = MasterUtil.GetCardPropertyFromCard(unitCard.card);
					if(cardProperty != null)
					{
						long score = MasterUtil.GetScoreFromUserCard(unitCard.card);
						long scoreAttribute = cardProperty.score_attribute;
						// Scores are summed per score_attribute. For example, two cards with
						// attribute 1 scoring 500 and 300 give attrScores[1] = 800.
						if (!attrScores.ContainsKey(scoreAttribute))
						{
							attrScores.Add(scoreAttribute, 0);
						}
						attrScores[scoreAttribute] += score;
					}
				}
			}
			// The Select index is the attribute key. Attributes with no cards show 0.
			foreach (var attrScoreText in attrScoresText.Select((txt, attr) => new { txt = txt, attr = attr }))
			{
				long attrScore = 0;
				if (attrScores.ContainsKey(attrScoreText.attr))
				{
					attrScore = attrScores[attrScoreText.attr];
				}
				if(attrScoreText.txt != null)
				{
					attrScoreText.txt.text = attrScore.ToString();
				}
			}

			UpdateFollowStatus();

			// The back key is redirected to the close button, so it closes the dialog like a tap.
			// AddTo ties the subscription to this component as well.
			backKeyEvent = BackKeyEvent.AsInterface().RedirectTo(closeButton).AddTo(this);
		}

		/// <summary>コントローラ終了 </summary>
		protected override void EndController()
		{
			if (backKeyEvent != null)
			{
				// Disposed before the callbacks run, so the back key no longer targets this dialog
				// once it ends.
				backKeyEvent.Dispose();
				backKeyEvent = null;
			}
			if (returnConfirmCallback != null)
			{
				returnConfirmCallback(false);
			}
			if (thumbnailList != null)
			{
				foreach(CardThumbnailBaseController thumbnail in thumbnailList)
				{
					thumbnail.Release();
				}
			}
			// Cleared so the next StartController builds fresh thumbnails.
			thumbnailList = null;
			base.EndController();
		}

		/// <summary>画像読み込み</summary>
		private IEnumerator LoadImage(Dorvatro.Member oshimen)
		{
			memberImage.gameObject.SetActive(false);

			Quanonia.HomeMemberPicture memberPicture = MasterUtil.GetHomeMemberPicture(oshimen.member_picture_id);
			Texture2D texture = null;
			// Polls the resource manager every frame until it returns a texture, or until
			// endDialog shows that the dialog has closed.
			yield return new WaitWhile(()=>
			{
				return (texture = MenuResourceManager.Instance.RequestLoadCommonTextureResource(MenuResourceManager.ResourceCategory.Character, oshimen.member_id, memberPicture.resource_id)) == null && !endDialog;
			});
			memberImage.texture = texture;
			// The image is shown only if a texture arrived before the dialog closed.
			memberImage.gameObject.SetActive(texture != null);
		}

		/// <summary>フォロー時操作</summary>
		private void SelectFollow()
		{
			// Checks run in order: already following does nothing, a blocked user gets the Blocked
			// notice, the follow limit gets the FollowLimit notice, and only then is the request
			// posted.
			if (parent.Node.status.isFollow)
			{
				return;
			}
			if (parent.Node.status.isBlock)
			{
				FriendSceneManager.Instance.Dialog.OpenDialog(DialogController.DialogType.Blocked, parent);
				return;
			}
			if (FriendSceneManager.Instance.IsFollowLimit)
			{
				Hashtable param = new Hashtable();
				// The label passes the current follow count and the limit into the localized text
				// shown by the limit dialog.
				param.Add("label", string.Format(Localization.ResolveLabel(ref localizeText, "Friend/LabelFollowLimitText"), FriendSceneManager.Instance.followCount, FriendSceneManager.Instance.followLimit));
				FriendSceneManager.Instance.Dialog.OpenDialog(DialogController.DialogType.FollowLimit, parent, param);
				return;
			}

			// Local counts and status change only in the success callback, so a failed request
			// leaves the display as it was.
			StartCoroutine(PostRequestFollow(parent.Node, () => {
				FriendSceneManager.Instance.followCount++;
				parent.Node.status.isFollow = true;
				UpdateFollowStatus();
			}));
		}

		/// <summary>フォロー外時操作</summary>
		private void SelectUnfollow()
		{
			if (!parent.Node.status.isFollow)
			{
				return;
			}
			StartCoroutine(PostRequestUnfollow(parent.Node, () => {
				FriendSceneManager.Instance.followCount--;
				parent.Node.status.isFollow = false;
				UpdateFollowStatus();
			}));
		}

		/// <summary>ブロック追加時操作</summary>
		private void SelectAddBlock()
		{
			if (parent.Node.status.isBlock)
			{
				return;
			}
			if (FriendSceneManager.Instance.IsBlockLimit)
			{
				Hashtable param = new Hashtable();
				param.Add("label", string.Format(Localization.ResolveLabel(ref localizeText, "Friend/LabelBlockLimitText"), FriendSceneManager.Instance.blockCount, FriendSceneManager.Instance.blockLimit));
				FriendSceneManager.Instance.Dialog.OpenDialog(DialogController.DialogType.BlockLimit, parent, param);
				return;
			}

			// Blocking needs confirmation. The BlockConfirm dialog reports true or false to this
			// callback, and only true posts the request.
			FriendSceneManager.Instance.Dialog.OpenDialog(DialogController.DialogType.BlockConfirm, parent, null, (confirm) => {
				if (confirm)
				{
					StartCoroutine(PostRequestAddBlock(parent.Node, () => {
						FriendSceneManager.Instance.blockCount++;
						// Blocking drops both directions of the relationship, so the follow and
						// follower counts drop only where that relation existed before the flags
						// are cleared.
						if (parent.Node.status.isFollow) FriendSceneManager.Instance.followCount--;
						if (parent.Node.status.isFollower) FriendSceneManager.Instance.followerCount--;
						parent.Node.status.isBlock = true;
						parent.Node.status.isFollow = false;
						parent.Node.status.isFollower = false;
						UpdateFollowStatus();
					}));
				}
			});
		}

		/// <summary>ブロック外時操作</summary>
		private void SelectDelBlock()
		{
			if (!parent.Node.status.isBlock)
			{
				return;
			}

			// Unblocking only clears the block. Follow and follower flags stay false until changed
			// again.
			FriendSceneManager.Instance.Dialog.OpenDialog(DialogController.DialogType.BlockReleaseConfirm, parent, null, (confirm) => {
				if (confirm)
				{
					StartCoroutine(PostRequestDelBlock(parent.Node, () => {
						FriendSceneManager.Instance.blockCount--;
						parent.Node.status.isBlock = false;
						UpdateFollowStatus();
					}));
				}
			});
		}
		

		/// <summary>フォロー依頼通信</summary>
		private IEnumerator PostRequestFollow(FriendListNode.NodeData node, System.Action callback)
		{
			// Back-key clicks are ignored until the request coroutine finishes and the using block
			// disposes the guard.
			using (BackKeyEvent.AsInterface().IgnoreClick())
			{
				yield return FriendService.RequestFollow(node.basedata.uid, (result) => {
					// The callback runs only when the service reports success.
					if (result && callback != null)
					{
						callback();
					}
				}, true);
			}
		}

		/// <summary>フォロー解除依頼通信</summary>
		private IEnumerator PostRequestUnfollow(FriendListNode.NodeData node, System.Action callback)
		{
			using (BackKeyEvent.AsInterface().IgnoreClick())
			{
				yield return FriendService.RequestUnfollow(node.basedata.uid, (result) => {
					if (result && callback != null)
					{
						callback();
					}
				}, true);
			}
		}

		/// <summary>ブロック追加依頼通信</summary>
		private IEnumerator PostRequestAddBlock(FriendListNode.NodeData node, System.Action callback)
		{
			using (BackKeyEvent.AsInterface().IgnoreClick())
			{
				yield return BlockService.RequestAddBlock(node.basedata.uid, (result) => {
					if (result && callback != null)
					{
						callback();
					}
				});
			}
		}

		/// <summary>ブロック削除依頼通信</summary>
		private IEnumerator PostRequestDelBlock(FriendListNode.NodeData node, System.Action callback)
		{
			using (BackKeyEvent.AsInterface().IgnoreClick())
			{
				yield return BlockService.RequestDelBlock(node.basedata.uid, (result) => {
					if (result && callback != null)
					{
						callback();
					}
				});
			}
		}


		/// <summary>フォロー状態を表示更新</summary>
		void UpdateFollowStatus()
		{
			// The two flags select exactly one of four icons: follow only, follower only, both
			// (friend), or neither.
			bool isFollowIcon = parent.Node.status.isFollow && !parent.Node.status.isFollower;
			bool isFollowerIcon = !parent.Node.status.isFollow && parent.Node.status.isFollower;
			bool isFriendIcon = parent.Node.status.isFollow && parent.Node.status.isFollower;
			bool isOtherIcon = !parent.Node.status.isFollow && !parent.Node.status.isFollower;

			blockOnObj.SetActive(parent.Node.status.isBlock);
			blockOffObj.SetActive(!parent.Node.status.isBlock);
			followIcon.SetActive(isFollowIcon);
			followerIcon.SetActive(isFollowerIcon);
			friendIcon.SetActive(isFriendIcon);
			otherIcon.SetActive(isOtherIcon);

			// Follow is offered when the viewer does not follow, and unfollow when they do. The
			// two buttons are never shown together.
			followButton.gameObject.SetActive(isFollowerIcon || isOtherIcon);
			unfollowButton.gameObject.SetActive(isFollowIcon || isFriendIcon);
		}
	}
}
