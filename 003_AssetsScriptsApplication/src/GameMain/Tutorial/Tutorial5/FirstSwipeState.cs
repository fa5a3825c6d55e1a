/*
 * Swipe step of tutorial 5's move. It forwards the target cells to FirstTapState, or goes back to
 * FirstHighlightState to rebuild them.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial5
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
