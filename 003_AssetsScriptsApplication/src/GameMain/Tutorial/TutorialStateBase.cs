/*
 * Provides the shared behaviour for tutorial steps in a puzzle state machine. It finds and caches
 * scene controllers on first use, builds localized tutorial text keys from a puzzle index, tracks
 * how far the player has traced a scripted chain of cells, and plays one full tap resolution
 * sequence. The cached controllers and index fields are static, so every tutorial state instance
 * sees the same values. InitializeTutorialIndex must run before GetTutorialString so that the key
 * has its puzzle prefix. StepNextState and BackLastState are empty hooks for derived states.
 */
using Assets.Scripts.Application.GameMain.State;
using Assets.Scripts.Application.Menu;
using DG.Tweening;
using Quanonia;
using Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.Tutorial
{
	public class TutorialStateBase : StateMachine
	{
		/// <summary>
		/// Each of the three controllers is found with FindObjectOfType on first access and then
		/// reused. The null check also finds it again after the Unity object is destroyed, because
		/// a destroyed object compares equal to null.
		/// </summary>
		private static TutorialCanvasController _tutorialCanvasController;
		private static ConnectLineManager _connectLineManager;
		private static ChainCountController _chainCountController;
		/// <summary>
		/// Holds the formatted puzzle prefix; for example, index 3 gives "Puzzle03".
		/// </summary>
		protected static string tutorialIndex;
		protected static int tutorialIndexNum;
		private static string str;

		/// <summary>
		/// Position in the target chain that the player must hit next, which equals the number of
		/// cells currently connected.
		/// </summary>
		protected static int nextIndex;

		public TutorialCanvasController TutorialCanvasController
		{
			get
			{
				if (_tutorialCanvasController == null)
				{
					_tutorialCanvasController = FindObjectOfType<TutorialCanvasController>();
				}

				return _tutorialCanvasController;
			}
		}

		public ConnectLineManager ConnectLineManager
		{
			get
			{
				if (_connectLineManager == null)
				{
					_connectLineManager = FindObjectOfType<ConnectLineManager>();
				}

				return _connectLineManager;
			}
		}

		public ChainCountController ChainCountController
		{
			get
			{
				if (_chainCountController == null)
				{
					_chainCountController = FindObjectOfType<ChainCountController>();
				}

				return _chainCountController;
			}
		}

		public void InitializeTutorialIndex(int index)
		{
			tutorialIndexNum = index;
			// D2 pads to two digits, so 3 becomes "Puzzle03" and 12 stays "Puzzle12".
			tutorialIndex = string.Format("Puzzle{0:D2}", index);
		}

		public string GetTutorialString(int index)
		{
			// Example: with tutorialIndex "Puzzle03" and index 5, the localization term is
			// "Tutorial/Puzzle03_05".
			string memoryPath = "Tutorial/" + tutorialIndex + "_" + index.ToString("D2");
			I2.Loc.LocalizationManager.TryGetTermTranslation(memoryPath, out str);
			// Carriage returns are stripped, so text with CRLF line endings keeps only the
			// newlines.
			str = str.Replace("\r", string.Empty); ;
			return str;
		}

		/// <summary>
		/// Advances or rewinds the traced chain against a scripted list of cells, using the cell
		/// that the root GameMainState reports as hit.
		/// </summary>
		public void CheckConnect(List<CellController> targetList)
		{
			CellController hit = (GetRootStateMachine() as GameMainState).FindHit();

			if (hit != null)
			{
				// Forward step: only the exact next cell in the list is accepted. It is selected,
				// linked and labelled with its one-based chain count; for example, nextIndex 2
				// shows count 3.
				if (nextIndex < targetList.Count && hit == targetList[nextIndex])
				{
					hit.Select();
					ConnectLineManager.AddConnectLine(hit);
					ChainCountController.ShowCount(nextIndex + 1, hit.transform.position);
					nextIndex++;
				}
				else if (nextIndex > 1)
				{
					if (hit == targetList[nextIndex - 2])
					{
						ConnectLineManager.RemoveConnectLine();
						nextIndex--;
						ChainCountController.ShowCount(nextIndex, hit.transform.position);
					}
				}
			}
		}

		/// <summary>
		/// Runs in this order: read the last tapped cell's color, play a voice, animate the tap,
		/// wait for the charge effect, check charges, update the stage count, move cells, update
		/// missions, and finally call onComplete. Each yield waits for the nested coroutine to
		/// finish, so no step overlaps the next.
		/// </summary>
		protected IEnumerator TapRoutine(System.Action onComplete)
		{
			ColorType color = GameMainManager.GetInstance().DiscController.tapList.LastOrDefault().colorType;

			GameMainManager.GetInstance().GameMainAudioManager.PlayInterludeVoice();

			yield return StartCoroutine(GameMainManager.GetInstance().DiscController.TapCellRoutine(0.08f));

			yield return YieldCache.WaitForSeconds(GameMainManager.GetInstance().animationDurationList.ChargeEffectWait);

			yield return StartCoroutine(GameMainManager.GetInstance().DiscGridController.CheckChargeRoutine());

			GameMainManager.GetInstance().StageManager.UpdateCount();

			yield return StartCoroutine(GameMainManager.GetInstance().DiscGridController.MoveCellRoutine());

			GameMainManager.GetInstance().MissionBoardController.UpdateMissionStatus();

			if (onComplete != null)
			{
				onComplete();
			}
		}

		public virtual void StepNextState() { }

		public virtual void BackLastState() { }
	}
}
