/*
 * Swipe step of tutorial 6's move. Moving on forwards the target cells to FirstTapState, and going
 * back re-enters FirstHighlightState to rebuild them.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial6
{
    public class FirstSwipeState : TutorialSwipeState
    {
        public FirstSwipeState () : base ()
        {
        }

        public override void StepNextState ()
        {
            ChangeState<FirstTapState> (targetList);
        }

        public override void BackLastState ()
        {
            ChangeState<FirstHighlightState> ();
        }
    }
}
