/*
 * Holds the result, stage, encore data and texture maker in static fields so every result state
 * reads the same values, sends OnCompleteResult to the root machine to end the scene, and slides
 * dialogs off screen before a state change.
 */
using System;
using DG.Tweening;
using Assets.Scripts.Application.GameMain;
using Assets.Scripts.Application.Menu.Common;
using UnityEngine;

namespace Assets.Scripts.Application.GameResult.State
{
    public class GameResultStateBase : StateMachine
    {
        protected static float waitTweenDuration = 0.5f;
        protected static float moveDialogDuration = 0.3f;


        protected static Proto.PuzzleResult puzzleResult;
        protected static Quanonia.Stage stage;
        protected static Quanonia.Encore encore;
        protected static bool IsEncoreResult;

        protected static TextureMakerController TextureMakerController;

        public void CompleteResultScene()
        {
            GetRootStateMachine().CallEvent("OnCompleteResult");
        }

        public void RemoveDialog(RectTransform rect, Action onComplete)
        {
            // Moves the dialog 2000 units to the left, e.g. from (100, 50) to (-1900, 50), over
            // 0.3 seconds; onComplete runs before the dialog is hidden.
            var pos = rect.anchoredPosition - Vector2.right * 2000;

            rect.DOAnchorPos(pos, moveDialogDuration)
                .OnComplete(() =>
                {
                    onComplete();
                    rect.gameObject.SetActive(false);
                });
        }
    }
}
