/*
 * The only talk step of tutorial 9 shows text indexes 1 to 9 with no cell interaction. Advancing
 * hides the mask, then ends the tutorial and returns to GameMainIdleState from HideMask's
 * callback.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial9
{
    public class ExplainState01 : TutorialChibicharacterTalkState
    {
        public ExplainState01 () : base ()
        {
        }

        protected override void OnStateEnter ()
        {
            textStartIndex = 1;
            textEndIndex = 9;
            base.OnStateEnter ();
        }

        public override void StepNextState ()
        {
            TutorialCanvasController.HideMask (() => {
                TutorialCanvasController.EndTutorial ();
                ChangeState<Assets.Scripts.Application.GameMain.State.GameMainIdleState> ();
            });
        }
    }
}
