/*
 * Closing talk of tutorial 2 for text indexes 15 to 17. At text 16 it turns on the score canvas
 * sorting override and points the arrow just below RankD, and at text 17 it undoes both. Advancing
 * ends the tutorial.
 */
using UnityEngine;
using Assets.Scripts.Application.GameMain.State;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial2
{
    public class ExplainState04 : TutorialChibicharacterTalkState
    {
        private Canvas scoreCanvas;
        private GameObject rankDObject;

        public ExplainState04 () : base ()
        {
        }

        protected override void OnStateEnter ()
        {
            textStartIndex = 15;
            textEndIndex = 17;

            InitializeCanvas ();

            DoCommandAtIndex (16, () => {
                scoreCanvas.overrideSorting = true;

                // Places the arrow 0.1 units below RankD; for RankD at (0, 1, 0) that is (0, 0.9,
                // 0).
                TutorialCanvasController.ShowArrowImage (rankDObject.transform.position + Vector3.down * 0.1f, true);
            });
            DoCommandAtIndex (17, () => {
                scoreCanvas.overrideSorting = false;

                TutorialCanvasController.HideArrowImage ();
            });

            base.OnStateEnter ();
        }

        /// <summary>
        /// スコアの Canvas と RankD オブジェクトの取得
        /// </summary>
        private void InitializeCanvas ()
        {
            // スコア
            var scoreController = FindObjectOfType<ScoreUIController> ();
            // This uses GetComponent, not AddComponent, so it reuses the Canvas that
            // ExplainState02 attached to the score object earlier in tutorial 2.
            scoreCanvas = scoreController.gameObject.GetComponent<Canvas> ();

            // D
            rankDObject = GameObject.Find ("RankD");
        }

        public override void StepNextState ()
        {
            TutorialCanvasController.HideMask (() => {
                TutorialCanvasController.EndTutorial ();
                ChangeState<GameMainIdleState>();
            });
        }
    }
}
