/*
 * Runs a talk in which a navigator speaks one text per round, from textStartIndex to textEndIndex.
 * Entry shows the mask, then the navigator, then starts ExplainRoutine with a voice built from
 * tutorialIndexNum. Each round runs any action registered for its index, plays that text, and its
 * callback either starts the next round or hides the navigator and calls StepNextState. Subclasses
 * set the range and register actions before calling base.OnStateEnter.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Tutorial;
using Brarevel;

namespace Assets.Scripts.Application.GameMain.Tutorial
{
    public class TutorialChibicharacterTalkState : TutorialStateBase
    {
        // 現在のインデックス
        private int currentIndex;

        private readonly Dictionary<int, Action> actionDict = new Dictionary<int, Action>();

        // ReSharper disable once InconsistentNaming
        protected int textStartIndex = 1;
        // ReSharper disable once InconsistentNaming
        protected int textEndIndex = 3;

        // ステート開始
        protected override void OnStateEnter()
        {
            base.OnStateEnter();

            // インデックスを開始値に設定
            currentIndex = textStartIndex;

            TutorialCanvasController.ShowMask(
                () =>
                {
                    TutorialCanvasController.ShowNavigator(
                        () =>
                        {
                            ExplainRoutine(Voice.CreatePuzzle(TutorialStateBase.tutorialIndexNum));
                        }
                    );
                }
            );
        }

        // 説明処理
        private void ExplainRoutine(Voice voice)
        {
            // An action runs before its text plays; with the default range 1 to 3, an action
            // registered at any other index never runs.
            if (actionDict.ContainsKey(currentIndex))
            {
                actionDict[currentIndex]();
            }

            // The same index is passed as start and end, so each round plays one text. Once the
            // index passes the end (4 > 3 with the defaults), the navigator closes.
            TutorialCanvasController.NavigatorLoop(TutorialStateBase.tutorialIndexNum, currentIndex, currentIndex, voice, () =>
            {
                // インデックスを進める
                currentIndex++;

                // まだ表示が終わっていないテキストがあるかチェックする
                if (currentIndex > textEndIndex)
                {
                    // 説明が終わった
                    TutorialCanvasController.HideNavigator(StepNextState);
                }
                else
                {
                    // 次のテキストが有る場合の処理

                    // 説明を再生する
                    ExplainRoutine(voice);
                }
            });
        }

        public void DoCommandAtIndex(int index, Action action)
        {
            // Dictionary.Add throws ArgumentException if the index already has an action, so each
            // index takes only one.
            actionDict.Add(index, action);
        }
    }
}
