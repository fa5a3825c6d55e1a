/*
 * Swipe step of tutorial 3's second move. It forwards the target cells to TapState02, or goes back
 * to HighlightState02 to rebuild them.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial3
{
    public class SwipeState02 : TutorialSwipeState
    {
        public SwipeState02 () : base ()
        {
        }

        public override void StepNextState ()
        {
            ChangeState<TapState02> (targetList);
        }

        public override void BackLastState ()
        {
            ChangeState<HighlightState02> ();
        }
    }
}
