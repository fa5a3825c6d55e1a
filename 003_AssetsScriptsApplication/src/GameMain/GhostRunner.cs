/*
 * Plays a stage by itself when the stage info is in auto mode, feeding taps and drags into the
 * same state-machine events that real input uses. Start turns on ghost mode in the input wrapper
 * and then loops forever. Whenever the root state is idle it runs one touch routine; otherwise it
 * waits for the end of the frame. Each touch routine asks the disc controller for a hint chain and
 * replays it as a press, moves and a release.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.GameMain.State;
using Assets.Scripts.Application.Interactions;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
    public class GhostRunner : MonoBehaviour
    {
        public bool isActive;
        /// <summary>
        /// These strings are the event names passed to RootState.CallEvent, so they must match the
        /// handlers the game states register.
        /// </summary>
        private string onMouseDown = "OnMouseDown";
        private string onMouseButton = "OnMouseButton";
        private string onMouseUp = "OnMouseUp";

        private IEnumerator Start()
        {
            // A missing GameStageInfo counts the same as auto mode being off, and in either case
            // the coroutine ends without touching input.
            if (Singleton<GameManager>.Instance.GameStageInfo == null ||
                Singleton<GameManager>.Instance.GameStageInfo.IsAutoMode == false)
            {
                yield break;
            }
            GameMainManager.GetInstance().InputWrapper.IsGhostMode = true;

            while (true)
            {
                if (GameMainManager.GetInstance().RootState.GetActiveState() is GameMainIdleState)
                {
                    // Waits for the whole touch routine to finish before checking the state again,
                    // so the replayed gestures never overlap.
                    yield return StartCoroutine(this.StartTouchRoutine());
                }
                else
                {
                    yield return YieldCache.WaitForEndOfFrame;
                }
            }
        }

        private void WaitInputableState()
        {
            while (true)
            {
                if (GameMainManager.GetInstance().RootState.GetActiveState() is GameMainIdleState)
                {
                    break;
                }
            }
        }

        private IEnumerator StartTouchRoutine()
        {
            var cellList = GameMainManager.GetInstance().DiscController.FindHint();
            // With no hint there is nothing to play, and the outer loop tries again on a later
            // pass.
            if (cellList.Count == 0)
            {
                yield break;
            }

            InputWrapper iw = GameMainManager.GetInstance().InputWrapper;
            // Each OverrideInput is followed at once by the matching event, so the state sees the
            // faked position when it handles that event.
            iw.OverrideInput(TouchPhase.Began, cellList[0].transform.position);
            GameMainManager.GetInstance().RootState.CallEvent(this.onMouseDown, null);

            // A chain that starts on a Skill cell gets press and release only, with no drag over
            // the other hinted cells.
            if (cellList[0].behaviourType != CellController.CellType.Skill)
            {
                for (var i = 1; i < cellList.Count; i++)
                {
                    CellController cell = cellList[i];
                    iw.OverrideInput(TouchPhase.Moved, cell.transform.position);
                    GameMainManager.GetInstance().RootState.CallEvent(this.onMouseButton, null);
                }
            }

            iw.ReleaseInput();
            GameMainManager.GetInstance().RootState.CallEvent(this.onMouseUp, null);
        }
    }
}
