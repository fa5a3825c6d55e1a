/*
 * Plays texts 10 to 18 of the chibi-character talk, then ends the tutorial. Entry adds Canvas
 * components to the footer and the characters and registers actions for texts 14 and 15 before
 * starting the base flow. StepNextState hides the mask, ends the tutorial and moves to the idle
 * state.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Application.GameMain.State;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial5
{
    //  IDLE、ステップ２ハンドの説明
    public class ExplainState02 : TutorialChibicharacterTalkState
    {
        // フッター
        private Canvas footer;
        // キャラクター
        private readonly List<Canvas> chara = new List<Canvas>();

        protected override void OnStateEnter()
        {
            // Set before base.OnStateEnter, which copies textStartIndex into its current index; 10
            // through 18 is nine texts.
            textStartIndex = 10;
            textEndIndex = 18;

            InitializeCanvas();

            DoCommandAtIndex(14, () =>
            {
                footer.overrideSorting = true;
                foreach (Canvas canvas in chara)
                {
                    canvas.overrideSorting = true;
                }
            });

            DoCommandAtIndex(15, () =>
            {
                footer.overrideSorting = false;
                foreach (Canvas canvas in chara)
                {
                    canvas.overrideSorting = false;
                }
                // Destroy on the Canvas removes only the added component, not the footer's
                // GameObject; the character canvases stay.
                UnityEngine.Object.Destroy(footer);
            });

            base.OnStateEnter();
        }

        // 次の状態にする
        public override void StepNextState()
        {
            TutorialCanvasController.HideMask(
                () =>
                {
                    TutorialCanvasController.EndTutorial();
                    ChangeState<GameMainIdleState>(null);
                });
        }

        // Canvasコンポーネントを追加する
        private void InitializeCanvas()
        {
            footer = GameObject.Find("Footer").AddComponent<Canvas>();
            Transform charaRoot = GameObject.Find("RawImageRoot").transform;

            // The loop skips the last child: with 4 children, only indices 0 to 2 get a Canvas.
            for (int i = 0; i < (charaRoot.childCount - 1); i++)
            {
                Transform chibiChara = charaRoot.GetChild(i);
                chara.Add(chibiChara.gameObject.AddComponent<Canvas>());
            }
        }
    }
}
