/*
 * Swipe step of tutorial 2's first move. Moving on forwards the target cells to FirstTapState, and
 * going back re-enters FirstHighlightState, which rebuilds them.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial2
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
