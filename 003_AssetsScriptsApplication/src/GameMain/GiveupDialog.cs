/*
 * A confirmation dialog for giving up the current stage: Show opens it and takes over the back
 * key, Cancel closes it, and OK reports the failure to the server before retiring the game. Show
 * must run before either button handler, because both dispose the back-key listener that Show
 * registers. OK starts StageFailRoutine, which picks the default or encore failure request from
 * the game type. Only after that request finishes does it mark the stage as retired and call
 * RetireGame. The hasRequest flag stops a second OK or Cancel once the request has begun.
 */
using System;
using System.Collections;
using System.Linq;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Service;
using DG.Tweening;
using Dorvatro;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
	public class GiveupDialog : MonoBehaviour
	{
		/// <summary>
		/// Written by callers and read only by DefaultFailRoutine, where it chooses the failure
		/// reason sent to the server.
		/// </summary>
		public bool onPause
		{
			private get; set;
		}

		/// <summary>
		/// The back key is routed to OnClickCancel while the dialog is open. The listener of the
		/// dialog underneath is kept so that OK can dispose it too.
		/// </summary>
		public void Show(IDisposable lastDialogBackKeyEvent = null)
		{
			base.gameObject.SetActive(true);
			DialogManager.Instance.StartDialogAnimation(this.dialogRoot, null);
			this.backKeyEvent = BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked(new Action(this.OnClickCancel));
			this.lastDialogBackKeyEvent = lastDialogBackKeyEvent;
		}

		public void OnClickOK()
		{
			// StageFailRoutine sets hasRequest before its first yield, and StartCoroutine runs up
			// to that point at once, so a second click is ignored. The flag is never cleared
			// afterwards.
			if (this.hasRequest)
			{
				return;
			}
			this.backKeyEvent.Dispose();
			// The listener is optional; Show defaults it to null.
			if (this.lastDialogBackKeyEvent != null)
			{
				this.lastDialogBackKeyEvent.Dispose();
			}
			base.StartCoroutine(this.StageFailRoutine());
		}

		public void OnClickCancel()
		{
			if (this.hasRequest)
			{
				return;
			}
			this.backKeyEvent.Dispose();
			GameMainManager.GetInstance().GameMainAudioManager.PlayCancelButtonSE();
			// The object is deactivated only once the closing animation has finished.
			DialogManager.Instance.EndDialogAnimation(this.dialogRoot, delegate
			{
				base.gameObject.SetActive(false);
			});
		}

		private IEnumerator StageFailRoutine()
		{
			GameMainManager.GetInstance().GameMainAudioManager.PlayButtonSE();
			this.hasRequest = true;
			if (GameMainManager.GetInstance().GameType == GameType.Default)
			{
				yield return base.StartCoroutine(this.DefaultFailRoutine());
			}
			else
			{
				yield return base.StartCoroutine(this.EncoreFailRoutine());
			}
			// This runs only after the server request coroutine has completed.
			Singleton<GameManager>.Instance.GameStageInfo.IsRetireGame = true;
			GameMainManager.GetInstance().RetireGame();
			yield break;
		}

		private IEnumerator DefaultFailRoutine()
		{
			// A give-up from the pause menu is reported as Retire, otherwise as NoContinue.
			PuzzleService.FailReason failType = (!this.onPause) ? PuzzleService.FailReason.NoContinue : PuzzleService.FailReason.Retire;
			yield return PuzzleService.RequestPostFail(UserService.StoredData.puzzle.puid, failType);
			yield break;
		}

		private IEnumerator EncoreFailRoutine()
		{
			StageManager stageManager = GameMainManager.GetInstance().StageManager;
			// First throws if no stored encore puzzle has the current EncorePuid.
			stageManager.EncoreAppearStage = MasterUtil.GetStage(UserService.StoredData.encore_puzzle.First((EncorePuzzle arg) => arg.puid == stageManager.EncorePuid).appear_stage_id);
			yield return EncoreService.RequestPostEncoreFail(stageManager.EncorePuid, stageManager.EncoreFeatureId);
			yield break;
		}

		[SerializeField]
		private GameObject dialogRoot;

		private bool hasRequest;

		private IDisposable backKeyEvent;

		private IDisposable lastDialogBackKeyEvent;
	}
}
