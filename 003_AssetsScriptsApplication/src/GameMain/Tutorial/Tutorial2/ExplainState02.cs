/*
 * Talk step of tutorial 2 for text indexes 6 to 10 that lets four scene objects draw with their
 * own sorting for part of the talk. InitializeCanvas runs before the index commands are
 * registered, so all four canvas fields are set when those commands fire. At text 9 the commands
 * switch the overrides on and point the arrow at the icon, and at text 10 they switch both off
 * again.
 */
using UnityEngine;
using Assets.Scripts.Application.GameMain.State;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial2
{
    public class ExplainState02 : TutorialChibicharacterTalkState
    {
        /// <summary>
        /// Canvases attached in InitializeCanvas; ExplainState04 later looks up the score canvas
        /// again on the same object.
        /// </summary>
        private Canvas scoreCanvas;
        private Canvas charaCanvas;
        private Canvas iconCanvas;
        private Canvas turnCanvas;

        public ExplainState02 () : base ()
        {
        }

        protected override void OnStateEnter ()
        {
            textStartIndex = 6;
            textEndIndex = 10;

            InitializeCanvas ();

            DoCommandAtIndex (9, () => {
                // With overrideSorting on, each nested Canvas uses its own sorting settings
                // instead of inheriting the parent canvas order.
                scoreCanvas.overrideSorting = true;
                charaCanvas.overrideSorting = true;
                iconCanvas.overrideSorting = true;
                turnCanvas.overrideSorting = true;

                // The arrow sits 0.4 units above the icon; for an icon at (1, 2, 0) it goes to (1,
                // 2.4, 0).
                TutorialCanvasController.ShowArrowImage (iconCanvas.transform.position + Vector3.up * 0.4f, false);
            });
            DoCommandAtIndex (10, () => {
                scoreCanvas.overrideSorting = false;
                charaCanvas.overrideSorting = false;
                iconCanvas.overrideSorting = false;
                turnCanvas.overrideSorting = false;

                TutorialCanvasController.HideArrowImage ();
            });

            base.OnStateEnter ();
        }

        /// <summary>
        /// 手前に表示する四つのオブジェクトに Canvas を追加
        /// </summary>
        private void InitializeCanvas ()
        {
            // スコア
            var scoreController = FindObjectOfType<ScoreUIController> ();
            scoreCanvas = scoreController.gameObject.AddComponent<Canvas> ();

            // 残りターン
            var turnController = FindObjectOfType<RemainTurnInidicatorController> ();
            turnCanvas = turnController.gameObject.AddComponent<Canvas> ();

            // 先生
            var chara = GameObject.Find ("Chara5");
            charaCanvas = chara.AddComponent<Canvas> ();

            // アイコンのいちばん手前
            var root = GameObject.Find ("RawImageRoot").transform;
            // This is the second-to-last child of RawImageRoot: with 6 children it is index 4, so
            // the root needs at least two children.
            var mostFront = root.GetChild (root.childCount - 2);
            iconCanvas = mostFront.gameObject.AddComponent<Canvas> ();
        }

        public override void StepNextState ()
        {
            ChangeState<HighlightState02> ();
        }
    }
}
