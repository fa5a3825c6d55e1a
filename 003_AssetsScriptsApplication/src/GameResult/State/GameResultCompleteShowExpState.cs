/*
 * Waits on the experience result until the player taps. When the stored level differs from the
 * level before play, a level-up dialog is shown first, and taps are ignored while it is open. The
 * first accepted tap slides the experience dialog away and moves on to the clear-reward state.
 */
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using UnityEngine;
using Brarevel.in_build_se;

namespace Assets.Scripts.Application.GameResult.State
{
	public class GameResultCompleteShowExpState : GameResultStateBase
	{
		[SerializeField]
		private Transform root;
		[SerializeField]
		private LevelUpDialogController levelupDialog;
		[SerializeField]
		private ExpDialogController expDialogController;
		[SerializeField]
		private GameObject blind;

		private bool startMove;
		private bool showLevelupDialog;

		protected override void OnStateEnter()
		{
			if (puzzleResult.player_level != puzzleResult.stored_data.user.level)
			{
				showLevelupDialog = true;
				var dialog = Instantiate(levelupDialog);
				dialog.transform.SetParent(root);
				dialog.transform.localScale = Vector3.one;
				// Placed 2000 units to the right, off screen. The dialog's close callback clears
				// the flag that blocks taps.
				dialog.transform.localPosition = Vector3.right * 2000;
				dialog.Initialize(puzzleResult, () => { showLevelupDialog = false; }, blind);
			}
		}

		public void OnMouseDown()
		{
			if (!startMove && !showLevelupDialog)
			{
				// Set before the removal so further taps cannot start a second transition.
				startMove = true;
				Singleton<Sound>.Instance.PlayInBuildSE(in_build_se.SE0000);
				var rectTransform = expDialogController.GetComponent<RectTransform>();
				RemoveDialog(rectTransform, () =>
				{
					ChangeState<GameResultShowClearRewardState>(null);
				});
			}
		}
	}

}
