/*
 * Final talk step of tutorial 14: it shows talk text indexes 1 to 12. Advancing hides the mask,
 * then ends the tutorial and returns to GameMainIdleState from HideMask's callback.
 */
using UnityEngine;
using Assets.Scripts.Application.GameMain.State;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial14
{
    public class ExplainState01 : TutorialChibicharacterTalkState
    {
        public ExplainState01 () : base ()
        {
        }

        protected override void OnStateEnter ()
        {
            textStartIndex = 1;
            textEndIndex = 12;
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
