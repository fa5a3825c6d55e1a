/*
 * Creates the complete-clear reward dialog and passes it to the next state, with chapter
 * completion rewards taking precedence over chapter perfect rewards.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameResult.State
{
	public class GameResultShowAllClearRewardState : GameResultStateBase
	{
		[SerializeField]
		private Transform root;
		[SerializeField]
		private CompleteClearRewardDialogController completeClearRewardDialogController;
		protected override void OnStateEnter()
		{
			var completeClearRewardDialog = Instantiate(completeClearRewardDialogController);
			completeClearRewardDialog.transform.SetParent(root);
			completeClearRewardDialog.transform.localScale = Vector3.one;
			completeClearRewardDialog.transform.localPosition = Vector3.zero;
			completeClearRewardDialog.gameObject.SetActive(true);
			completeClearRewardDialog.Initialize(puzzleResult);

			// When both reward lists are empty, no state change is made here.
			if (puzzleResult.chapter_complete_reward.Count > 0)
			{
				ChangeState<GameResultShowChapterClearRewardState>(completeClearRewardDialog);
			}
			else if (puzzleResult.chapter_perfect_reward.Count > 0)
			{
				ChangeState<GameResultShowCompleteClearRewardState>(completeClearRewardDialog);
			}
		}

		protected override void OnStateExit()
		{
			base.OnStateExit();
		}
	}
}
