/*
 * Closing talk of tutorial 7 for text indexes 10 to 12. Advancing hides the mask, then ends the
 * tutorial and returns to GameMainIdleState from HideMask's callback.
 */
using UnityEngine;
using Assets.Scripts.Application.GameMain.State;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial7
{
    public class ExplainState02 : TutorialChibicharacterTalkState
    {
        public ExplainState02 () : base ()
        {
        }

        protected override void OnStateEnter ()
        {
            textStartIndex = 10;
            textEndIndex = 12;
            base.OnStateEnter ();
        }

        public override void StepNextState ()
        {
            TutorialCanvasController.HideMask (() => {
                TutorialCanvasController.EndTutorial ();
                ChangeState<GameMainIdleState> ();
            });
        }
    }
}
