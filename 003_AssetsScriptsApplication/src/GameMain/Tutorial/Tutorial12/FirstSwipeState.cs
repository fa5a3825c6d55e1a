/*
 * First swipe step of tutorial 12: going back returns to FirstHighlightState, and finishing passes
 * the same target list to FirstTapState.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial12
{
    public class FirstSwipeState : TutorialSwipeState
    {
        public override void BackLastState()
        {
            base.ChangeState<FirstHighlightState>(null);
        }

        public override void StepNextState()
        {
            base.ChangeState<FirstTapState>(this.targetList);
        }
    }
}
