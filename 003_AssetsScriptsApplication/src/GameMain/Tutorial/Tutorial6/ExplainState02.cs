/*
 * Closing talk of tutorial 6 for text indexes 9 to 17. Advancing hides the mask, then ends the
 * tutorial and returns to GameMainIdleState from HideMask's callback.
 */
using UnityEngine;
using Assets.Scripts.Application.GameMain.State;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial6
{
    public class ExplainState02 : TutorialChibicharacterTalkState
    {
        public ExplainState02 () : base ()
        {
        }

        protected override void OnStateEnter ()
        {
            textStartIndex = 9;
            textEndIndex = 17;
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
