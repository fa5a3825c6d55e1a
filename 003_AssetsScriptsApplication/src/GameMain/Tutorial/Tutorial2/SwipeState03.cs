/*
 * Swipe step of tutorial 2's third move. It forwards the target cells to TapState03, or goes back
 * to HighlightState03 to rebuild them.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial2
{
    public class SwipeState03 : TutorialSwipeState
    {
        public SwipeState03 () : base ()
        {
        }

        public override void StepNextState ()
        {
            ChangeState<TapState03> (targetList);
        }

        public override void BackLastState ()
        {
            ChangeState<HighlightState03> ();
        }
    }
}
