/*
 * Shows dialog texts from textStartIndex to textEndIndex, advancing one per click. Entry starts a
 * coroutine that waits, shows the mask and displays the first text. Each text's completion
 * callback moves currentIndex on and sets showDialog. OnMouseDown requires showDialog before it
 * plays a sound and then either steps to the next text or hides the mask and dialog and calls
 * StepNextState.
 */
using System.Collections;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Brarevel;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.Tutorial
{
    public class TutorialDialogTalkState : TutorialStateBase
    {
        // 表示終わっているかどうか
        private bool showDialog;

        // 現在のインデックス
        private int currentIndex;

        // ReSharper disable once InconsistentNaming
        protected int textStartIndex = 1;

        // ReSharper disable once InconsistentNaming
        protected int textEndIndex = 3;

        // ステート開始
        protected override void OnStateEnter()
        {
            base.OnStateEnter();
            StartCoroutine(ExplainRoutine());
        }

        // 説明処理
        private IEnumerator ExplainRoutine()
        {
            yield return YieldCache.WaitForSeconds(0.5f);

            TutorialCanvasController.ShowMask(null);

            // インデックスを開始値に設定
            currentIndex = textStartIndex;

            ShowDialogText();
        }

        // ダイアログテキストを表示する
        private void ShowDialogText()
        {
            TutorialCanvasController.ShowDialogText(GetTutorialString(currentIndex), () =>
            {
                currentIndex++;
                showDialog = true;
            });
        }

        // ダイアログテキストを次に進める
        private void StepDialogText()
        {
            TutorialCanvasController.StepDialogText(GetTutorialString(currentIndex), () =>
            {
                currentIndex++;
                showDialog = true;
            });
        }

        // クリック時の処理
        public void OnMouseDown()
        {
            if (showDialog)
            {
                // Clearing the flag at once means clicks while a text is still showing, or before
                // the first text finishes, do nothing.
                showDialog = false;

                // SE再生
                Singleton<Sound>.Instance.PlayInBuildSE(Brarevel.in_build_se.in_build_se.SE0001);

                // まだ表示が終わっていないテキストがあるかチェックする
                if (currentIndex > textEndIndex)
                {
                    // Reached once currentIndex passes textEndIndex. With the defaults 1 to 3, the
                    // index is 4 after text 3 finishes, so the next click closes the dialog.
                    TutorialCanvasController.HideMask(null);
                    TutorialCanvasController.HideDialogText(StepNextState);
                }
                else
                {
                    StepDialogText();
                }
            }
        }
    }
}
