/*
 * Creates the event result dialog under root and waits for its contents to load from the puzzle
 * result, stage and encore data. It then hands the filled dialog to the state that shows it.
 */
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Application.GameResult.State
{
	public class GameResultInitializeEventResultState : GameResultStateBase
	{
		[SerializeField]
		private Transform root;
		[SerializeField]
		private EventResultDialogController eventResultDialogControlller;

		protected override void OnStateEnter()
		{
			base.OnStateEnter();

			StartCoroutine(InitializeRoutine());
		}

		private IEnumerator InitializeRoutine()
		{
			var eventDialog = Instantiate(eventResultDialogControlller);
			eventDialog.transform.SetParent(root);
			eventDialog.transform.localScale = Vector3.one;
			eventDialog.transform.localPosition = Vector3.zero;

			eventDialog.InitializePosition();
			eventDialog.gameObject.SetActive(true);
			// The state change waits until InitializeContents has finished, so the next state
			// receives a filled dialog.
			yield return StartCoroutine(eventDialog.InitializeContents(puzzleResult, stage, IsEncoreResult, encore));

			ChangeState<GameResultShowEventResultState>(eventDialog);
		}
	}
}
