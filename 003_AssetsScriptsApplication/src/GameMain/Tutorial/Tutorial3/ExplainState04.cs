/*
 * Closing talk of tutorial 3 for text indexes 12 to 17. Advancing hides the mask, then ends the
 * tutorial and returns to GameMainIdleState from HideMask's callback.
 */
using UnityEngine;
using Assets.Scripts.Application.GameMain.State;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial3
{
    public class ExplainState04 : TutorialChibicharacterTalkState
    {
        public ExplainState04 () : base ()
        {
        }

        protected override void OnStateEnter ()
        {
            textStartIndex = 12;
            textEndIndex = 17;
            base.OnStateEnter ();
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
