/*
 * Shows chapter-complete and perfect-clear rewards one at a time in modal dialogs after a puzzle
 * result. Initialize stores the result and shows the blind. A Show...Routine call opens the dialog
 * for the reward at index. Pressing OK or back closes it, advances index and calls Show again.
 * When the list runs out, the icon is disposed, the matching Complete flag is set and index
 * returns to zero. Both chains share index, icon and backKeyEvent, so they must run one after the
 * other.
 */
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using DG.Tweening;
using Quanonia;
using Proto;


using UnityEngine;

namespace Assets.Scripts.Application.GameResult
{
	public class CompleteClearRewardDialogController : MonoBehaviour
	{
		/// <summary>
		/// Each flag is only ever set to true here, once its chain has shown all of its rewards.
		/// </summary>
		public bool CompleteShowChapterCompleteReward { get; set; }
		public bool CompleteShowPerfectClearReward { get; set; }

		[SerializeField]
		private GameObject blind;

		[SerializeField]
		private RectTransform chapterClearDialog;

		[SerializeField]
		private RectTransform chapterClearRoot;

		[SerializeField]
		private RectTransform completeClearDialog;

		[SerializeField]
		private RectTransform completeClearRoot;

		/// <summary>
		/// Back-key subscription for the open dialog. It is registered when the open animation ends
		/// and disposed in the close animation callback.
		/// </summary>
		private System.IDisposable backKeyEvent;

		/// <summary>
		/// One icon is reused across rewards through UpdateReward. It is disposed at the end of
		/// each chain, so the next chain creates a fresh icon under its own root.
		/// </summary>
		private RewardIconController icon;

		private PuzzleResult result;

		private int index;

		#region Unity Functions

		void Awake()
		{
			RewardIconController.InitializeOnAwake(this);
		}

		#endregion

		public void Initialize(PuzzleResult result)
		{
			this.result = result;

			blind.gameObject.SetActive(true);
		}

		public void Finilize()
		{
			blind.gameObject.SetActive(false);
			chapterClearDialog.gameObject.SetActive(false);
			completeClearDialog.gameObject.SetActive(false);
		}

		public void ShowChapterCompleteRewardRoutine()
		{
			// Example: with two rewards, index 0 and then 1 open dialogs. After the second dialog
			// closes, index is 2, so the else branch cleans up and resets index to 0 for the next
			// chain.
			if (index < result.chapter_complete_reward.Count)
			{
				Goods rewardGoods = result.chapter_complete_reward[index];
				Reward reward = MasterUtil.GetRewardFromGoods(rewardGoods);
				if (icon == null)
				{
					icon = RewardIconController.Create(reward, chapterClearRoot);
				}
				else
				{
					icon.UpdateReward(reward);
				}

				this.chapterClearDialog.gameObject.SetActive(true);

				DialogManager.Instance.StartDialogAnimation(chapterClearDialog.gameObject, delegate ()
				{
					// The back key is bound only once the dialog has finished opening, so presses
					// during the animation do not reach this dialog.
					backKeyEvent = BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked(OnCliclkOKOnCompleteClear);
				});
			}
			else
			{
				if (icon != null)
				{
					icon.Dispose();
					icon = null;
				}

				CompleteShowChapterCompleteReward = true;
				index = 0;
			}
		}

		public void CloseChapterCompleteReward()
		{
			DialogManager.Instance.EndDialogAnimation(chapterClearDialog.gameObject, delegate ()
			{
				// Advancing happens only after the close animation, so index moves exactly once
				// per closed dialog.
				index++;

				ShowChapterCompleteRewardRoutine();

				backKeyEvent.Dispose();
			});
		}

		public void OnCliclkOKOnCompleteClear()
		{
			// OK and back both play the button sound and close through the same path.
			Sound.Instance.PlayInBuildSE(Brarevel.in_build_se.in_build_se.SE0001);
			CloseChapterCompleteReward();
		}

		public void ShowPerfectClearRewardRoutine()
		{
			if (index < result.chapter_perfect_reward.Count)
			{
				Goods rewardGoods = result.chapter_perfect_reward[index];
				Reward reward = MasterUtil.GetRewardFromGoods(rewardGoods);
				if (icon == null)
				{
					icon = RewardIconController.Create(reward, completeClearRoot);
				}
				else
				{
					icon.UpdateReward(reward);
				}

				this.completeClearDialog.gameObject.SetActive(true);

				DialogManager.Instance.StartDialogAnimation(completeClearDialog.gameObject, delegate ()
				{
					backKeyEvent = BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked(OnClickOKOnPerfectClear);
				});
			}
			else
			{
				if (icon != null)
				{
					icon.Dispose();
					icon = null;
				}

				CompleteShowPerfectClearReward = true;

				index = 0;
			}
		}

		public void ClosePerfectClearReward()
		{
			DialogManager.Instance.EndDialogAnimation(completeClearDialog.gameObject, delegate ()
			{
				index++;

				ShowPerfectClearRewardRoutine();

				backKeyEvent.Dispose();
			});
		}

		public void OnClickOKOnPerfectClear()
		{
			Sound.Instance.PlayInBuildSE(Brarevel.in_build_se.in_build_se.SE0001);
			ClosePerfectClearReward();
		}
	}
}
